/*
 * Holds StartForm's menu and toolbar actions. MenuEvent reads a string Tag from the clicked Button
 * or ToolStripMenuItem and dispatches to project file handling, editor views, list views, settings
 * dialogs and help, while HandleSelectedFunction routes a module place's selected function to a
 * view for its FunctionTypes value. Transfers with the controller are built as sequences of
 * myCommands.IssueCommand calls: upload requests the SCC configuration, SccUpLoad_Ok stores and
 * opens it and requests each touch panel's Touch.cfg, and UpLoadTouchFiles requests the images
 * those files list. Download sends the SCC file, each panel's Touch.cfg and images, then the Dup
 * file, and every sequence ends with EndOfTransfer. Shared state includes myGlobalConfig flags
 * such as UploadProjectFromController, the counters NoTouchCfgToUpLoad and TcfgUploaded, and the
 * enabled state of the controller read and write controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using ProductDataLoader;
using ConfigDataLoader;
using ZendeZo.Communication;
using ConfigLoader;

using Common;

using Touch_DLL.Touch_Data;

namespace ZendeZo
{
    /// <summary>
    /// Main start form for ZendeZo Configuration application.
    /// 
    /// To run ZendeZo Configuration application execute the startform.
    /// 
    /// If everything is ok application will enter this screen. 
    /// From menu or touchscreen buttons user can setup the confiuration.
    /// </summary>
    public partial class StartForm : Form
    {
        #region Methods

        /// <summary>
        /// Shows ErrorMsg in a modal warning box with Info as the caption. MessageBox.Show blocks,
        /// so the log line, made of Info and ErrorMsg joined by one space, is written only after
        /// the user closes the box.
        /// </summary>
        public void mErrorMessageHandler(string Info, string ErrorMsg)
        {
            MessageBox.Show(ErrorMsg, Info, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            Logger.LogInfo(Info + " " + ErrorMsg);
        }


        /// <summary>
        /// Opens the view that matches the function assigned to a module place, switching on its
        /// FunctionTypes value; MitIrq is not read.
        /// </summary>
        void HandleSelectedFunction(object MitIrq, UserControl_ModulePlace.ModuleInfo myEventInfo)
        {
            // Fid is checked for null before FunctionId is read, and any negative FunctionId, such
            // as -1, leaves the current view unchanged.
            if (myEventInfo.Fid != null && myEventInfo.Fid.FunctionId >= 0)
            {
                switch (myEventInfo.Fid.Function)
                {
                    case FunctionTypes.Fx_Watch:
                        ShowRealtime(myEventInfo.Fid);
                        break;
                    case FunctionTypes.Fx_Calendar:
                        ShowCalendar(myEventInfo.Fid);
                        break;
                    case FunctionTypes.Fx_Timer:
                        ShowDelay(myEventInfo.Fid);
                        break;
                    case FunctionTypes.Fx_Light:
                        ShowLightFunction(myEventInfo.Fid);
                        break;
                    case FunctionTypes.Fx_Toggle:
                        ShowToggleFunction(myEventInfo.Fid);
                        break;
                    case FunctionTypes.Fx_CarHeating:                       
                        ShowCarHeatingFunction(myEventInfo.Fid);                       
                        break;
                    case FunctionTypes.Fx_Monostable:
                        ShowMonostableFunction(myEventInfo.Fid);
                        break;
                    case FunctionTypes.Fx_Dimmer:
                        ShowDimmer(myEventInfo.Fid);
                        break;
                    case FunctionTypes.Fx_ConstLight:
                        Show_Uc_ConstLight(myEventInfo.Fid);
                        break;
                    case FunctionTypes.Fx_Sequence:
                        ShowSequence(myEventInfo.Fid);
                        break;
                    // Alarm, smoke and water functions all open the same intruder alarm view.
                    case FunctionTypes.Fx_Alarm:
                    case FunctionTypes.Fx_Smoke:
                    case FunctionTypes.Fx_Water:
                        ShowIntruderAlarm(myEventInfo.Fid);
                        break;
                    case FunctionTypes.Fx_MultiGate:
                        ShowMultigate(myEventInfo.Fid);
                        break;
                    // All four AnaLink variants, plain, lux, wind and humidity, share one view.
                    case FunctionTypes.Fx_AnaLink:
                    case FunctionTypes.Fx_AnaLink_Lux:
                    case FunctionTypes.Fx_AnaLink_Wind:
                    case FunctionTypes.Fx_AnaLink_Humid:
                        Show_UC_AnaLink(myEventInfo.Fid);
                        break;
                    case FunctionTypes.Fx_TempReg:
                        Show_UC_Tempcontrol(myEventInfo.Fid);
                        break;
                    case FunctionTypes.Fx_Energy:
                        Show_UC_EnergyMeter(myEventInfo.Fid);
                        break;
                    case FunctionTypes.Fx_ThermoStat:
                        ShowThermostat(myEventInfo.Fid);
                        break;
                    // Roller blinds and windows both open showRollerBlind with their own Fid.
                    case FunctionTypes.Fx_Rollerblind:                        
                        showRollerBlind(myEventInfo.Fid);                       
                        break;
                    case FunctionTypes.Fx_Window:
                        showRollerBlind(myEventInfo.Fid);
                        break;
                    // Any other function type is ignored without a message.
                    default:
                        break;
                }
            }
        }

        /*****************************************/
        private void MenuEvent(object sender, EventArgs e)
        {
            // Shared click handler for menu items and toolbar buttons. The Tag string of the
            // sender selects the action, so a new control must carry a Tag that matches one of the
            // case labels exactly as written, for example "Save_Project" or "New_Projet".
            string Item = "";
            this.Focus();
           
            // A sender that is neither a Button nor a ToolStripMenuItem leaves Item empty. A null
            // Tag gives a null Item. Neither matches a case, and a Tag holding a non-string value
            // makes the cast throw InvalidCastException.
            if (sender is Button)
            {
                Button button = (Button)sender;
                Item = (string)button.Tag;
            }

            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem m = (ToolStripMenuItem)sender;
                Item = (string)m.Tag;
            }
            switch (Item)
            {
                // The signal power reset and the cleared search boxes run even when New_Project or
                // Open_Project stops at the save prompt, because their result is not checked here.
                case "New_Projet":
                    New_Project();
                    modemSignalPower =  0;
                    UC_Modules.ClearTextBoxSearch();
                    UC_signals.ClearTextBoxSearch();
                    break;
                case "Open_Project":
                    Open_Project();
                    modemSignalPower = 0;
                    UC_Modules.ClearTextBoxSearch();
                    UC_signals.ClearTextBoxSearch();
                    break;
                case "Save_Project":
                    Save_Project();
                    break;
                case "Upload":
                    // The module place is reinitialised with false before Upload asks whether to
                    // save the current file.
                    UC_Modules.Init_ModulePlace(false); 
                    Upload();
                    break;
                case "DownLoad":
                    DownLoad();
                    break;

                case "Save_As":
                    Save_As();
                    break;
                case "Exit":
                    Exit();
                    break;

                // Switching between the module, signal and function editors clears the
                // found-object marks in both the module and the signal controls, so marks from a
                // search do not carry over.
                case "EditModules":
                    Edit_Modules();
                    UC_Modules.ClearFoundObjects();
                    UC_signals.ClearFoundObjects();
                    break;
                case "EditSignals":
                    Edit_Signals();
                    UC_Modules.ClearFoundObjects();
                    UC_signals.ClearFoundObjects();
                    break;
                case "EditFunctions":
                    Edit_Functions();
                    UC_Modules.ClearFoundObjects();
                    UC_signals.ClearFoundObjects();
                    break;
                case "EditSms":
                    Edit_SMSsetup();
                    break;
                case "Simulated":
                    Edit_RecordPlay();
                    break;
                // Live data is closed first. When the project came from the controller,
                // Dialog_SaveFile(true), the same call Save_As uses, runs before the touch editor
                // opens, because the editor refuses a project that still has the unsaved file
                // name.
                case "TouchScreens":
                    _cDisp.DispatchCustomMessage(CustomDispatchedMessage.CloseLiveDataMessage());
                    if (myGlobalConfig.UploadProjectFromController)
                    {
                        Dialog_SaveFile(true);
                    }
                    Edit_TouchScreens();       
                    break;
                case "datalogger" :
                    Edit_DataLog();
                    break;
                case "UserFunction" :
                    break;
                case "WebSignals" :
                    break;
                case "View_Signals" :
                    View_Coding_List();
                    break;
                case "View_Functions" :
                    View_FunctionSignals();
                    break;
                case "View_Modules" :
                    View_Modules();
                    break;
                case "View_CountModules" :
                    View_CountModules();
                    break;
                case "View_UnusedIOs" :
                    View_UnusedIOs();
                    break;
                case "View_UnusedSignals" :
                    View_UnusedSignals();
                    break;
                case "SignalsWhereUsed":
                    View_SignalsWhereUsed();
                    break;
                case "FunctionSubSignals":
                    View_FunctionSubSignals(); 
                    break;
                //********************************************************************
                case "View_RecordPlayBack":
                    View_RecordPlayBack();
                    break;
                case "ViewDataLog":
                    View_LogSetup();
                    break;
                case "View_SmsSetup":
                    View_SmsSetup();
                    break;
                case "View_Component_List" :
                    View_Component_List();
                    break;
                case "View_LiveData" :
                    View_LiveData();
                    break;
                case "Edit_ProjectSetting":
                    ProjectSetting();
                    break;
                case "Edit_ProgramSetting":
                    Edit_ProgramSetting();
                    break;
                case "ControllerTools":
                    ControllerTools();
                    break;
                case "RestartComm":
                    RestartComWorker();
                    break;
                case "Help_About":
                    Help_About();
                    break;
                case "Help_Start":
                    HandleHelpRequest("Help_Intro");
                    break;
                case "Help_Manual":
                    HandleHelpRequest("Help_Index");
                    break;
                // Shows the fixed firmware conflict text with the tool conflict caption.
                case "ToolError":
                    MessageBox.Show(s_FwConflict,s_ToolConflict, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
            }

            // Runs after every key, including unmatched ones, so bus consumption figures are
            // refreshed whenever the module control exists.
            if (UC_Modules != null)
                UC_Modules.UpdateBusConsumesData();
        }

        /*****************************************************************************/
        // New_Project
        private void New_Project()
        {
            // The prompt decides whether the new project starts; only a true result from
            // Dialog_SaveBeforeOpenNewFile resets the project properties.
            if (Dialog_SaveBeforeOpenNewFile(sFileSaveBeforeNew))
            {
                SetNewProjectProperties();
            }
        }
        // Open_Project 
        private void Open_Project()
        {

            if (Dialog_SaveBeforeOpenNewFile(sFileSaveBeforeOpen))
            {
                // Both states are reached through the type name, so they are static and outlive a
                // project; clearing them keeps tree expansion and table state from the old project
                // off the next one, even if the open dialog is then cancelled.
                UserControl_ModulePlace._treeExpandState.Clear();
                UserControl_ModulePlace._signalTableState.Clear();
                Dialog_OpenFile();
            }
        }

        // Save_Project
        private void Save_Project()
        {
            // Dialog_SaveFile(false) saves to the current path while Save_As passes true to ask
            // for one; the changed mark is cleared only when the save reports success.
            if (Dialog_SaveFile(false))
            {
                MarkFileChanged(false);
            }
        }
        // Save_As
        private void Save_As()
        {
            if (Dialog_SaveFile(true))
            {
                MarkFileChanged(false);
            }
        }
        
        // Upload best to save modified file 
        private void Upload()
        {
            // After the save prompt, all four controller read and write controls are disabled so a
            // second transfer cannot be started while this one runs. Both touch counters are
            // zeroed; SccUpLoad_Ok later sets NoTouchCfgToUpLoad to the number of touch
            // directories.
            if (Dialog_SaveBeforeOpenNewFile(sFileSaveBeforeUpload))
            {
                mFileReadController.Enabled = false;
                mFileWriteController.Enabled = false;
                ts_Upload.Enabled = false;
                ts_Download.Enabled = false;
                NoTouchCfgToUpLoad = 0;
                TcfgUploaded       = 0;        
                 
                UploadProject();
            }
        }
        // UploadProject ...
        private void UploadProject()
        {
            // The flag marks the project as uploaded from the controller; the TouchScreens menu
            // action and the download error log both read it, and UpLoadFailed clears it.
            myGlobalConfig.UploadProjectFromController = true;
            // The local touch download folder is emptied before the upload; any exception while
            // deleting is swallowed and the upload continues.
            string TouchRoot = myGlobalConfig.TouchProjectRoot_loadFromCtr_DefaultLoadDirectori;
            try 
                {
                    if (Directory.Exists(TouchRoot))
                        Directory.Delete(TouchRoot, true);
                }
            catch { } 
            // Root and name are joined without adding a separator.
            myGlobalConfig.LastOpenProjectRootForTouch = myGlobalConfig.ProjectRoot + myGlobalConfig.ProjectName;
            this.Cursor = Cursors.WaitCursor;     
            // Only the SCC configuration request is issued here and the wait cursor stays on;
            // loading the result and the touch requests happen in SccUpLoad_Ok.
            myCommands.IssueCommand(ComandList.UpLoad_ConfigSCC, "", false);
        }

        // SccUpLoad_Ok ...
        private void SccUpLoad_Ok(string FileData)
        {
            // Deleting TestFile before AppendAllText leaves it holding only FileData. Write errors
            // are swallowed, so OpenConfiguration then reads whatever TestFile holds.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (System.IO.File.Exists(TestFile))
                    System.IO.File.Delete(TestFile);
                System.IO.File.AppendAllText(TestFile, FileData);
            }
            catch (Exception) { }
            string Info = "";
            OpenConfiguration(TestFile, ref Info);
            SetupFormsAfterLoad();
            // The loaded configuration is marked changed because it has not yet been saved to a
            // project file.
            MarkFileChanged(true);
            this.Cursor = Cursors.WaitCursor;
            bool SaveTouchOnSD = myGlobalConfig.SaveTouchOnSd;

            // When the loaded configuration lists touch panels, one Touch.cfg request is issued
            // per panel directory and the method returns. The images are requested by
            // UpLoadTouchFiles, which reads these Touch.cfg files from the same folder.
            if (myMainTouchConfig != null && myMainTouchConfig.MainTouchConfig.Count > 0)
            {
                this.Cursor = Cursors.WaitCursor;
                string[] TouchDirs = myMainTouchConfig.GetTouchDirs();
                if (TouchDirs != null && TouchDirs.Length > 0 )
                {
                    // Records how many Touch.cfg transfers are requested, for example 3 for three
                    // touch directories.
                    NoTouchCfgToUpLoad = TouchDirs.Length; 
                    string TouchRoot = myGlobalConfig.TouchProjectRoot_loadFromCtr_DefaultLoadDirectori;
                    if (Directory.Exists(TouchRoot))
                        try { Directory.Delete(TouchRoot, true); } catch { }
                    // The root is recreated empty so each panel gets a fresh subfolder below it.
                    Directory.CreateDirectory(TouchRoot);
                    /***** Create directories **********/
                    for (int t=0; t< TouchDirs.Length; t++)
                    {
                        try
                        {
                            // For a directory named Touch01 the local target is
                            // TouchRoot\Touch01\Touch.cfg while the controller path is the
                            // relative Touch01\Touch.cfg. A failure for one panel is swallowed and
                            // the loop goes on to the next.
                            string Dir1 = TouchRoot + "\\" + TouchDirs[t];
                            if (System.IO.Directory.Exists(Dir1))
                                System.IO.Directory.Delete(Dir1, true);
                            System.IO.Directory.CreateDirectory(Dir1); 

                            string TouchCfg_path    = Dir1 + "\\Touch.cfg";

                            string TouchUpLoad_File = TouchDirs[t] + "\\Touch.cfg"; 


                            // The local path comes first and the controller path second;
                            // SaveTouchOnSD, read from the global config, is passed with each
                            // request.
                            myCommands.IssueCommand(ComandList.Upload_TouchCfg, TouchCfg_path, 
                                TouchUpLoad_File, SaveTouchOnSD);
                        }
                        catch (Exception) { }
                    }             
                    // Returning here leaves the wait cursor on and issues no EndOfTransfer.
                    return;
                }
            }
            else           // upload completed
            {
                // conclude nothing iniated
                NoTouchCfgToUpLoad = 0;
                // With no touch configuration loaded the transfer is finished here: EndOfTransfer
                // is issued, the cursor is restored, HideProgresbarOntik is set and tik is zeroed.
                myCommands.IssueCommand(ComandList.EndOfTransfer, "", false);
                this.Cursor = Cursors.Default;
                HideProgresbarOntik = true;
                tik = 0;
            }
        }

        // UpLoadTouchFiles ...
        private void UpLoadTouchFiles()
        {
            // For each touch directory whose local folder exists, scans its Touch.cfg for image
            // names and requests each image from the controller into that folder. EndOfTransfer is
            // issued at the end in every case, including when there are no panels or no images.
            List<string> ListOfTouchFiles = new List<string>();
            if (myMainTouchConfig != null && myMainTouchConfig.MainTouchConfig.Count > 0)
            {
                string[] TouchDirs = myMainTouchConfig.GetTouchDirs();
                if (TouchDirs != null && TouchDirs.Length > 0)
                {
                    this.Cursor = Cursors.WaitCursor; 
                    for (int t = 0; t < TouchDirs.Length; t++)
                    {
                        string TouchRoot;                        
                            TouchRoot = myGlobalConfig.TouchProjectRoot_loadFromCtr_DefaultLoadDirectori + "\\" + TouchDirs[t];

                        if(Directory.Exists(TouchRoot))
                        {
                            ListOfTouchFiles =
                                    myTouchPanel.ScanTouchConfigImages(TouchRoot + "\\Touch.cfg");
                            
                            if (ListOfTouchFiles != null && ListOfTouchFiles.Count > 0)
                            {

                                string Src;
                                string Dest;
                                

                                foreach( string S in ListOfTouchFiles)
                                {
                                    // The order matches Upload_TouchCfg, local path first: an
                                    // image btn.bmp in Touch01 gives Src TouchRoot\Touch01\btn.bmp
                                    // and Dest Touch01\btn.bmp.
                                    Src      = TouchRoot + "\\" + S;

                                    Dest     = TouchDirs[t] + "\\" + S;
                                    myCommands.IssueCommand(ComandList.Upload_TouchImage, Src, Dest, false);                                
                                }
                            }
                        }
                    }
                }
            }

            myCommands.IssueCommand(ComandList.EndOfTransfer, "", false);
        }
        // UpLoadFailed ...
        private void UpLoadFailed() 
        {
            // Clearing the flag stops later actions from treating the project as uploaded. Invoke
            // runs the error handler on the form's UI thread, with the read menu item's text as
            // caption.
            myGlobalConfig.UploadProjectFromController = false;
            Invoke(m_ErrorMessageHandler, mFileReadController.Text, msg_NoCfg);
        }

        /***************************/
        private void DownLoad()
        {
            // Live data is closed before sending. The project is first saved to its current path,
            // and the download proceeds only if that save succeeds and the configuration holds
            // data.
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.CloseLiveDataMessage());
           
            if (Dialog_SaveFile(false))
            {
                if (MajorConfig.ConfigHoldsData())
                {
                    // The same four controls Upload disables are disabled here, and the controller
                    // name label shows the project description in upper case.
                    this.Cursor = Cursors.WaitCursor;
                    mFileReadController.Enabled = false; mFileWriteController.Enabled = false;
                    ts_Upload.Enabled = false; ts_Download.Enabled = false;
                    SendConfigToController();           
                    ControllerNameText.Text = myGlobalConfig.Description.ToUpper();
                }
                else
                {
                    // With no configuration data the user sees the save-before-download message,
                    // and the touch and project path settings plus the upload flag are written to
                    // the log for diagnosis.
                    this.Invoke(m_ErrorMessageHandler, mFileWriteController.Text, sFileSaveBeforeDownLoad);

                    Common.AppLogger.GetInstance().LogInfo(sFileSaveBeforeDownLoad + "Error touch touchProjectRoot: " + myGlobalConfig.TouchProjectRoot);
                    Common.AppLogger.GetInstance().LogInfo(sFileSaveBeforeDownLoad + "Error touch ProjectName: " + myGlobalConfig.ProjectName);
                    Common.AppLogger.GetInstance().LogInfo(sFileSaveBeforeDownLoad + "Error touch projectRoot:  " + myGlobalConfig.ProjectRoot);
                    Common.AppLogger.GetInstance().LogInfo(sFileSaveBeforeDownLoad + "Error touch LastOpenProjectRootForTouch: " + myGlobalConfig.LastOpenProjectRootForTouch);
                    Common.AppLogger.GetInstance().LogInfo(sFileSaveBeforeDownLoad + "Error touch SCC_file: " + myGlobalConfig.SCC_file);
                    Common.AppLogger.GetInstance().LogInfo(sFileSaveBeforeDownLoad + "Error touch TouchProjectRoot_loadedeFromSCC: " + myGlobalConfig.TouchProjectRoot_loadedeFromSCC);
                    Common.AppLogger.GetInstance().LogInfo(sFileSaveBeforeDownLoad +  "Error touch TouchProjectRoot_loadFromCtr_DefaultLoadDirectori: " + myGlobalConfig.TouchProjectRoot_loadFromCtr_DefaultLoadDirectori);
                    Common.AppLogger.GetInstance().LogInfo(sFileSaveBeforeDownLoad + "Error touch UploadProjectFromController: " + myGlobalConfig.UploadProjectFromController);
                }
            }
        }
        private void SendConfigToController()
        {
            // Issues the download sequence in order: delete the controller's touch directories,
            // send the SCC configuration, then for each panel create its directory and send
            // Touch.cfg and its images, then send the Dup configuration and EndOfTransfer.
            if (MajorConfig.ConfigHoldsData())
            {
                myCommands.IssueCommand(ComandList.TouchDirs_Delete,"", false);
                myCommands.IssueCommand(ComandList.Download_ConfigSCC, MajorConfig.GetSccConfigfile(), false);
                string[] TouchConfigPath=  myMainTouchConfig.GetTouchDirs();
                string[] TouchSourcefPath= myMainTouchConfig.GetTouchSourceDir();
                string[] TouchPanelNames = myMainTouchConfig.GetTouchPanelNames();

                bool     SaveToSd        = myGlobalConfig.SaveTouchOnSd;

                // Index i pairs the controller directory, the local Touch.cfg source and the panel
                // name of one panel across the three arrays.
                if (TouchConfigPath != null && TouchSourcefPath != null && TouchConfigPath.Length > 0)
                { 
                    for (int i = 0; i < TouchConfigPath.Length; i++)
                    {
                        // A panel whose source file does not exist gets a message box and is
                        // skipped; the loop continues with the next panel.
                        if (System.IO.File.Exists(TouchSourcefPath[i]))
                        {
                            //"Sd/TouchXX/"
                            myCommands.IssueCommand(ComandList.CreateDir_Touch_Cfg, TouchConfigPath[i], SaveToSd);
                            //"Sd/TouchXX/Touch.cfg"
                            myCommands.IssueCommand(ComandList.Download_Touch_File, TouchConfigPath[i] + "\\Touch.cfg", TouchSourcefPath[i], SaveToSd);

                            // The panel's local folder is resolved from its name and the project
                            // folder; the image files are read from there.
                            String TouchPanelDir = myMainTouchConfig.GetTouchCongfigPath(TouchPanelNames[i], myProgramUserSettings.Folder_Project);
                            // myTouchPanel is replaced by the config loaded for this panel when one
                            // loads. Its ImageTotal lists the image files sent next.
                            var loadedPanel = myTouchPanel.LoadTouchModuleConfig(TouchPanelDir);
                            if (loadedPanel != null)
                                myTouchPanel = loadedPanel;

                            if (loadedPanel != null && loadedPanel.ImageTotal != null && loadedPanel.ImageTotal.Count > 0)
                            {
                                foreach (string FileName in loadedPanel.ImageTotal)
                                {
                                    myCommands.IssueCommand(ComandList.Download_Touch_File, TouchConfigPath[i] + "\\" + FileName, TouchPanelDir + "\\" + FileName, SaveToSd);
                                }
                            }
                            
                        }
                        else MessageBox.Show("File NOT Found");
                    }
                }
                // The Dup configuration goes after all touch files, and EndOfTransfer closes the
                // sequence.
                myCommands.IssueCommand(ComandList.Download_ConfigDup, MajorConfig.GetDupConfigfile(), false);
                myCommands.IssueCommand(ComandList.EndOfTransfer, "", false);
            }
            else
            {
                this.Invoke(m_ErrorMessageHandler, mFileWriteController.Text, sFileSaveBeforeDownLoad);
            }
        }

        // Exit
        private void Exit()
        {
            this.Close();
        }

        // Edit_Modules
        private void Edit_Modules()
        {
            // Each editor wrapper passes the same key that MenuEvent received to
            // Select_Main_UserControl.
            Select_Main_UserControl("EditModules");
        }
        // Edit_Functions
        private void Edit_Functions()
        {
            Select_Main_UserControl("EditFunctions");
        }
        // Edit_Signals
        private void Edit_Signals()
        {
            Select_Main_UserControl("EditSignals");
        }

        // Edit_SMSsetup
        private void Edit_SMSsetup()
        {
            // Shows the SMS view and sets the status text. All step labels turn Tan except L_noB,
            // which is highlighted in PapayaWhip; every toolbar button gets the system Control
            // colour except the SMS button, which turns LightBlue.
            Select_FxControl(uc_SMS.Name);
            main_StatusInfo.Text = m_SMS_setup.Text;

            L_no1.ForeColor = L_no2.ForeColor = L_no3.ForeColor = Color.Tan; L_noA.ForeColor= L_noD.ForeColor = L_noC.ForeColor = Color.Tan;
            L_noB.ForeColor = Color.PapayaWhip;

            // Color.FromName("Control") gives the system Control colour, the normal button
            // background.
            btn_EditModuleSetup.BackColor = Color.FromName("Control"); btn_Edit_SignalNames.BackColor = Color.FromName("Control");
            btn_Edit_Functions.BackColor = Color.FromName("Control"); btn_RecPb.BackColor = Color.FromName("Control");
            Btn_Sms.BackColor = Color.LightBlue;
            Btn_TouchScreen.BackColor = Color.FromName("Control");
            btn_DataLog.BackColor = Color.FromName("Control");
        }

        // Edit_RecordPlayBack
        private void Edit_RecordPlay()
        {
            // Same pattern as the SMS view, with L_noA highlighted and the record and playback
            // button in LightBlue.
            Select_FxControl(uc_RecordPlayBack.Name);
            main_StatusInfo.Text = mEdit_RecordPb.Text;

            L_no1.ForeColor = L_no2.ForeColor = L_no3.ForeColor = Color.Tan; L_noB.ForeColor = L_noD.ForeColor = L_noC.ForeColor = Color.Tan;
             L_noA.ForeColor = Color.PapayaWhip;

            btn_EditModuleSetup.BackColor = Color.FromName("Control"); btn_Edit_SignalNames.BackColor = Color.FromName("Control");
            btn_Edit_Functions.BackColor = Color.FromName("Control"); btn_RecPb.BackColor = Color.LightBlue;
            Btn_Sms.BackColor = Color.FromName("Control");
            Btn_TouchScreen.BackColor = Color.FromName("Control");
            btn_DataLog.BackColor = Color.FromName("Control");
        }

        // Edit_DataLog
        private void Edit_DataLog()
        {
            // The data log view is selected by the literal name "ucDataLog".
            Select_FxControl("ucDataLog");
            main_StatusInfo.Text = mEdit_DataLogger.Text;
            // L_noD is set to Tan with the rest and then to PapayaWhip; the last assignment is the
            // one that shows.
            L_no1.ForeColor = L_no2.ForeColor = L_no3.ForeColor = Color.Tan; L_noB.ForeColor = L_noD.ForeColor = L_noC.ForeColor =  L_noA.ForeColor = Color.Tan;
             L_noD.ForeColor = Color.PapayaWhip;
 
        }

        // Edit_TouchScreens
        private void Edit_TouchScreens()
        {

            // The step labels and buttons are highlighted before the saved-project check, so they
            // change even when the editor does not open.
            L_no1.ForeColor = L_no2.ForeColor = L_no3.ForeColor = Color.Tan; L_noA.ForeColor = L_noD.ForeColor = L_noB.ForeColor = Color.Tan;
            L_noC.ForeColor = Color.PapayaWhip;

            btn_EditModuleSetup.BackColor = Color.FromName("Control"); btn_Edit_SignalNames.BackColor = Color.FromName("Control");
            btn_Edit_Functions.BackColor = Color.FromName("Control"); btn_RecPb.BackColor = Color.FromName("Control");
            Btn_Sms.BackColor = Color.FromName("Control");
            Btn_TouchScreen.BackColor = Color.LightBlue;
            btn_DataLog.BackColor = Color.FromName("Control");


            #region EditTouchScreens
            // The editor opens only for a saved project; while SCC_file still holds the unsaved
            // placeholder name, a message is shown and nothing else happens.
            if (myGlobalConfig.SCC_file == cs_UnsavedProjectfile)
            {
                MessageBox.Show(s_ProjectNotSaved, s_TouchEditor);
                return;
            }

            // A new editor is created on each call. TouchInterrupt lets it ask this form to
            // download or save while it is shown modally.
            TouchSc_Editor touchEditor = new TouchSc_Editor();
            touchEditor.TouchInterrupt += new TouchSc_Editor.TouchRequest(TouchIrqHandler);
            #region _Edit_TouchScreens
            // The first opening centres the editor on this form; later openings reuse the position
            // stored after the previous editor closed.
            if (!FormHasBeenShown)
            {
                touchEditor.StartPosition = FormStartPosition.CenterParent;
                FormHasBeenShown = true;
            }
            else
            {
                touchEditor.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                touchEditor.Left = Editor_LeftPos;  touchEditor.Top = Editor_TopPos;
            }

            // ShowDialog blocks until the user closes the editor.
            touchEditor.ShowDialog();
            #endregion
            // Changes made in the editor mark the project as changed so the save prompts include
            // them.
            if (touchEditor.tcChanged())
            {
                MarkFileChanged(true);
            }
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added above.
            touchEditor.TouchInterrupt -= new TouchSc_Editor.TouchRequest(TouchIrqHandler);  // great importance
            // The position is stored before Close so the next opening reappears at the same place.
            Editor_TopPos = touchEditor.Top;
            Editor_LeftPos = touchEditor.Left;
            touchEditor.Close();
            #endregion
        }

        // TouchIrqHandler ...
        private void TouchIrqHandler(object sender, TouchSc_Editor.TouchChange Id_Place)
        {
            // Command 1 starts a download and command 2 saves the touch project; any other value
            // does nothing.
            if (Id_Place.Command == 1)  // dwnld
                DownLoad();
            if (Id_Place.Command == 2)  // save 
                Dialog_SaveFileForTouch();
        }

        // view_LiveData 
        
        private void View_LiveData()
        {
            // Any open live data view is closed first, ViewLiveData is issued, and the new window
            // is shown owned by this form.
            _cDisp.DispatchCustomMessage(CustomDispatchedMessage.CloseLiveDataMessage());
            myCommands.IssueCommand(ComandList.ViewLiveData, "", false);
            liveData = new LiveData_v2(LiveData_Captions);
            liveData.Show(this);           
        }

        /// <summary>
        /// Static, so myCommands is static too; this reissues the live data request without needing
        /// a StartForm instance.
        /// </summary>
        public static void SetMyComandLiveDataFilter()
        {
            myCommands.IssueCommand(ComandList.ViewLiveData, "", false);
        }

        // ProjectSetting ...
        private void ProjectSetting()
        {
            // One System_Setup dialog is reused for several modes, with WhatToDo selecting which
            // one. It is hidden first because ShowDialog throws on a form that is already visible.
            mySystemSetup.Visible = false;
            mySystemSetup.WhatToDo = System_Setup.ToDo.Modify_GroupProject;
            mySystemSetup.ShowDialog();

            if (mySystemSetup.changed)
            {
                // After a change, the SMS menu items and button follow the GSMmodem setting, the
                // combo boxes are refreshed, the touch IP addresses are updated, and a project
                // that is not new is saved to its current path.
                m_SMS_setup.Enabled = Btn_Sms.Enabled = m_View_SMSsetup.Enabled = myGlobalConfig.GSMmodem;
                mPrint_SMSconfig.Enabled = myGlobalConfig.GSMmodem;

                UC_signals.RefreshCbos();

                myMainTouchConfig.SetTouchIpAdresses();

                if (myGlobalConfig.NewProject == false)
                {
                    Dialog_SaveFile(false);
                }


            }
        }
        // Edit_ProgramSetting ...
        private void Edit_ProgramSetting()
        {
            mySystemSetup.Visible = false;
            mySystemSetup.WhatToDo = System_Setup.ToDo.ProgramSetting;
            mySystemSetup.ShowDialog();

            // The product database is reloaded for the selected language and products root, and
            // the combo boxes refreshed, after every close of the dialog, changed or not.
            myProductData.ReloadDatabase(myProgramUserSettings.SelectedLanguage,
                                                myProgramUserSettings.ProductsRoot);
            UC_signals.RefreshCbos();
        }
        // ControllerTools ...
        private void ControllerTools()
        {
            // Opens the controller time and firmware mode of the same dialog; nothing is updated
            // afterwards.
            mySystemSetup.Visible = false;
            mySystemSetup.WhatToDo = System_Setup.ToDo.ControllerTimeFirmware;
            mySystemSetup.ShowDialog();
        }
        // RestartComWorker ...
        private void RestartComWorker()
        {
            // ConnectionByUSB is cleared before the worker starts, then the Restart command is
            // issued, downloads are allowed again and the error indicator is hidden.
            ConnectionByUSB = false;
            StartComWorker();
            myCommands.IssueCommand(ComandList.Restart, 0);
            PreventDownLoad = false;

            ts_Error.Visible = false;
        }

        // Help_About ...
        private void Help_About()
        {
            AboutBox1 aboutBox = new AboutBox1();
            aboutBox.ShowDialog();
        }

        // showLoadErrors ...
        private void showLoadErrors(string File)
        {
            // Reports only when the error log recorded errors. The message places File between
            // blank lines after msg_FileError, and msg_FileNotFound is the caption.
            if (myErrorLog.ErrorsFound)
            {
                string ErrorMsg = msg_FileError + "\r\n" + "\r\n" + " " + File + "\r\n" + "\r\n";   
                this.Invoke(m_ErrorMessageHandler, msg_FileNotFound, ErrorMsg);
            }
        }

        #endregion

        #region Graphic_Shortcuts

        private void ModulesShortcut_Click(object sender, EventArgs e)
        {
            // Each graphic shortcut selects a toolbar button and then opens the same view as the
            // matching menu key.
            btn_Edit_Functions.Select();
            Select_Main_UserControl("EditModules");
        }
        private void SignalShortcut_Click(object sender, EventArgs e)
        {
            btn_Edit_SignalNames.Select();
            Select_Main_UserControl("EditSignals");
        }
        private void FunctionShortscut_Click(object sender, EventArgs e)
        {
            btn_Edit_Functions.Select();
            Select_Main_UserControl("EditFunctions");
        }
        private void DatalogShortcut_Click(object sender, EventArgs e)
        {

        }
        private void TouchShortcut_Click(object sender, EventArgs e)
        {
            // Calls Edit_TouchScreens directly, so unlike the TouchScreens menu key it neither
            // closes live data nor asks for a path for an uploaded project.
            Edit_TouchScreens();
        }
        private void SmsShortcut_Click(object sender, EventArgs e)
        {
            // Selects the SMS button, then opens the SMS view and its highlight.
            Btn_Sms.Select();
            Edit_SMSsetup();
        }

        private void RecordPlaybackShortcut_Click(object sender, EventArgs e)
        {
            btn_RecPb.Select();
            Edit_RecordPlay();
        }

        private void PrintShortcuts_Click(object sender, EventArgs e)
        {
            // Opens the File menu first so the Print submenu can be selected and dropped down
            // inside it.
            this.mFile.ShowDropDown();
            this.mFile_Print.Select();
            this.mFile_Print.ShowDropDown();
        }

        private void RecentShortcuts_Click(object sender, EventArgs e)
        {
            // Same steps as the print shortcut, for the Recent submenu.
            this.mFile.ShowDropDown();
            this.mFile_Recent.Select();
            this.mFile_Recent.ShowDropDown();
        }

        #endregion
   }
}
