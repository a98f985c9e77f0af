using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ZendeZo.Configuration;
using ZendeZo.UserControls;
using LanguageDataLoader;
using ConfigLoader;
using ConfigDataLoader;

namespace ZendeZo
{
    public partial class StartForm : Form
    {
        /********************************************************************/
        /*                                                    GLOBAL VARIABLES*/
        /********************************************************************/
        // Only new project
        public static List<Fx_Signal> SignalTocheck = new List<Fx_Signal>();
        public static List<Fx_Signal> SignalTocheckCancelAdded = new List<Fx_Signal>();
        //-----------------------------------------------------------------
        public static bool isNewProject = false;
        
        public static int lastSelectedTouch = 0;

        public static string selectedRoom = "";
        public static string selectedFloor = "";
        public static string cabinetTxtLabel="Cabinet";

        // Strength signal on status bar
        public static int modemSignalPower = -1;
        public static string controllerConnectedMacAddress = "";
        /// <summary>
        /// Event data carrying an event number and a file name. Both are set only in the
        /// constructor.
        /// </summary>
        public class ComIrqInfo : EventArgs
        {
            public readonly int ComEvent = 0;
            public readonly String FileName = "";

            public ComIrqInfo(int IrqNo, String Sid)
            {
                ComEvent = IrqNo;
                FileName = Sid;
            }
        };
#if false // duplicate of CommStatus in StartForm.ScreensAndComm.cs
        public delegate void CommStatus(object a, ComIrqInfo ComInfoViaMain);
#endif
        static bool FormHasBeenShown = false;
        private enum LoadFileResult { Ok, SCC_fileError, Touch_FileError }
        /// <summary>
        /// Fixed at 20 captions. Code indexing past 19 would throw.
        /// </summary>
        public static String[] LiveData_Captions = new String[20];
        public static ProgramUserSettings myProgramUserSettings = new ProgramUserSettings(Program.StartUpPath);
        public static ZendeZo.Communication.ComCommandCenter myCommands = new ZendeZo.Communication.ComCommandCenter();
        public static System_Setup mySystemSetup = new System_Setup();

        public delegate void delegateErrorMessages(string Source, string ErrorMessage);

	     /// <summary>
	    /// Disable or enable the recent item
	    /// </summary>
	    /// <param name="Enable">TRUE to enable and FALSE to disable</param>
        private void EnableMru(bool Enable)
        {
            mFile_Resent1.Enabled = Enable;
            mFile_Resent2.Enabled = Enable;
            mFile_Resent3.Enabled = Enable;
            mFile_Resent4.Enabled = Enable;
            mFile_Resent5.Enabled = Enable;
            mFile_Resent6.Enabled = Enable;
            mFile_Resent7.Enabled = Enable;
            mFile_Resent8.Enabled = Enable;
            mFile_Resent9.Enabled = Enable;
            mFile_Resent10.Enabled = Enable;
        }

        /// <summary>
        /// Shared click handler for the ten recent-file items. The path to open comes from the
        /// item's Tag, which SetMruList fills.
        /// </summary>
        private void ResentFiles(object sender, EventArgs e)
        {
            string myFilePath;
            string errMsg;
            string errTitle;

            ToolStripMenuItem sl = (ToolStripMenuItem)sender;

            // Tag is null on an item that SetMruList never filled. Such an item stays hidden, so
            // in practice only visible items call this handler.
            myFilePath = (string)sl.Tag;

            // The selected function and main panels are cleared before the load so they do not
            // show data from the previous project.
            Select_FxControl("");
            Select_Main_UserControl("");
            string DetailInfo="";

            myGlobalConfig.TouchNameOnProject.Clear();
            // initialize internal structure for modules (all closet) 
            for (int i = 0; i < myGlobalConfig.m_ModulesTypeNumber.Length; i++)
            {
                myGlobalConfig.m_ModulesTypeNumber[i] = 0;
            }

            UC_Modules.Init_ModulePlace(false);

            // Only SCC_fileError counts as failure here. The project is then treated as
            // unreadable and dropped from the recent list.
            LoadFileResult loadResult=OpenConfiguration(myFilePath,ref DetailInfo);
            bool result=loadResult==LoadFileResult.Ok;
            if (result)
            {
                myGlobalConfig.SCC_file = myFilePath;
                myGlobalConfig.UploadProjectFromController = false;
                myGlobalConfig.LastOpenProjectRootForTouch = myFilePath.Remove(myFilePath.Length - 4, 4);
                SetupFormsAfterLoad();    // on manual/internal change
                UC_signals.RefreshCbos(); // for External Control
            }
            else if (loadResult == LoadFileResult.Touch_FileError)
            {
                SetupFormsAfterLoad();
                UC_signals.RefreshCbos();
                errMsg = msg_FileError + CrLf + CrLf + msg_TouchNotFound + CrLf + CrLf + DetailInfo + CrLf + CrLf + msg_TouchRemoved;
                errTitle = sFileOpenTitle;
                this.Invoke(m_ErrorMessageHandler, new object[] { errTitle, errMsg });
            }
            else
            {
                // The recent entry is removed and saved right away, so a file that fails once
                // stops being offered in the recent menu.
                showLoadErrors(myFilePath);
                
                myProgramUserSettings.MRU_List.Remove(myFilePath);
                myProgramUserSettings.saveMySettings();

                MarkFileChanged(false);

                // The menu is rebuilt after the removal so the failed entry disappears and the
                // numbering closes up.
                SetMruList();

                errMsg = msg_FileError + CrLf + CrLf + myFilePath + CrLf + " " + msg_FileNotFound;
                errTitle = sFileOpenTitle;
                // The message goes through Invoke so the dialog is shown on the form's UI thread.
                this.Invoke(m_ErrorMessageHandler, new object[] { errTitle, errMsg });
            }
        }

        /// <summary>
        /// Hides all ten recent items, then shows one for each entry in MRU_List, in list order.
        /// Entries after the tenth are not shown. An empty or null list disables the recent menu.
        /// </summary>
        private void SetMruList()
        {
            // Set to invisible
            mFile_Resent1.Visible = false;
            mFile_Resent2.Visible = false;
            mFile_Resent3.Visible = false;
            mFile_Resent4.Visible = false;
            mFile_Resent5.Visible = false;
            mFile_Resent6.Visible = false;
            mFile_Resent7.Visible = false;
            mFile_Resent8.Visible = false;
            mFile_Resent9.Visible = false;
            mFile_Resent10.Visible = false;

            int entry = 0;

            StringCollection recentFiles = myProgramUserSettings.MRU_List;


            if (recentFiles != null)
            {
                if (recentFiles.Count > 0)
                {
                    foreach (string sl in recentFiles)
                    {
                        if (entry == 0)
                        {
                            mFile_Resent1.Text = " 1 " + sl;
                            mFile_Resent1.Tag = sl;
                            mFile_Resent1.Visible = true;
                        }
                        if (entry == 1)
                        {
                            mFile_Resent2.Text = " 2 " + sl;
                            mFile_Resent2.Tag = sl;
                            mFile_Resent2.Visible = true;
                        }
                        if (entry == 2)
                        {
                            mFile_Resent3.Text = " 3 " + sl;
                            mFile_Resent3.Tag = sl;
                            mFile_Resent3.Visible = true;
                        }
                        if (entry == 3)
                        {
                            mFile_Resent4.Text = " 4 " + sl;
                            mFile_Resent4.Tag = sl;
                            mFile_Resent4.Visible = true;
                        }
                        if (entry == 4)
                        {
                            mFile_Resent5.Text = " 5 " + sl;
                            mFile_Resent5.Tag = sl;
                            mFile_Resent5.Visible = true;
                        }
                        if (entry == 5)
                        {
                            mFile_Resent6.Text = " 6 " + sl;
                            mFile_Resent6.Tag = sl;
                            mFile_Resent6.Visible = true;
                        }
                        if (entry == 6)
                        {
                            mFile_Resent7.Text = " 7 " + sl;
                            mFile_Resent7.Tag = sl;
                            mFile_Resent7.Visible = true;
                        }
                        if (entry == 7)
                        {
                            mFile_Resent8.Text = " 8 " + sl;
                            mFile_Resent8.Tag = sl;
                            mFile_Resent8.Visible = true;
                        }
                        if (entry == 8)
                        {
                            mFile_Resent9.Text = " 9 " + sl;
                            mFile_Resent9.Tag = sl;
                            mFile_Resent9.Visible = true;
                        }
                        if (entry == 9)
                        {
                            // No leading space here, so "10" lines up with the single-digit labels
                            // " 1 " to " 9 ".
                            mFile_Resent10.Text = "10 " + sl;
                            mFile_Resent10.Tag = sl;
                            mFile_Resent10.Visible = true;
                        }
                        entry++;
                    }
                    mFile_Recent.Enabled = true;
                }
                else
                {
                    mFile_Recent.Enabled = false;
                }
            }
            else
            {
                mFile_Recent.Enabled = false;
            }
        }

        /// <summary>
        /// Sends help requests from every user control, and from the system setup, to
        /// HandleHelpRequest. Calling it twice would open each help page twice, because each
        /// handler would be attached again.
        /// </summary>
        private void EnableHelpHandler()
        {
            UC_Modules.helprequired += new UserControl_ModulePlace.HelpReguest(HandleHelpRequest);
	        UC_signals.helprequired += new UserControl_SignalList.HelpReguest(HandleHelpRequest);
	        uc_Alarm.helprequired += new UC_Alarm.HelpReguest(HandleHelpRequest);
	        uc_CarHeating.helprequired += new ZendeZo.UserControls.UC_CarHeating.HelpReguest(HandleHelpRequest);
	        uc_AnaLink.helprequired +=new UC_AnaLink.HelpReguest(HandleHelpRequest);
            uc_Calendar.helprequired += new UC_Calendar.HelpReguest(HandleHelpRequest);
            uC_ConstLight.helprequired += new UC_ConstLight.HelpReguest(HandleHelpRequest);
            uc_Dimmer.helprequired += new UC_Dimmer.HelpReguest(HandleHelpRequest);
            uc_LightFunction.helprequired += new UC_Light.HelpReguest(HandleHelpRequest);
            uc_MonostableFunction.helprequired += new UC_Monostable.HelpReguest(HandleHelpRequest);	        
            uc_ToggleFunction.helprequired += new UC_Toggle.HelpReguest(HandleHelpRequest);
            
            uc_MultiGate.helprequired += new UC_MultiGate.HelpReguest(HandleHelpRequest);
            uc_RollerBlind.helprequired += new UC_RollerBlind.HelpReguest(HandleHelpRequest);
            uc_Sequence.helprequired += new UC_Sequence.HelpReguest(HandleHelpRequest);
            uc_TempReg.helprequired += new UC_TempReg.HelpReguest(HandleHelpRequest);
            uc_Thermostat.helprequired += new UC_Thermostat.HelpReguest(HandleHelpRequest);
            uc_Delay.helprequired += new UC_Timer.HelpReguest(HandleHelpRequest);
            uc_RealTime.helprequired += new UC_Watch.HelpReguest(HandleHelpRequest);
            uc_SMS.helprequired += new UserControl_SMS.HelpReguest(HandleHelpRequest);
            uc_RecordPlayBack.helprequired += new Mf_RecordPlayBack.HelpReguest(HandleHelpRequest);
            ucDataLog.helprequired += new UC_DataLog.HelpReguest(HandleHelpRequest);
            UC_Em24.helprequired += new UC_EnergyMeter.HelpReguest(HandleHelpRequest);
            mySystemSetup.helprequired += new System_Setup.HelpReguest(HandleHelpRequest);
        }
        /// <summary>
        /// Maps a help key to a page in the help file for the current language. Help_Index opens
        /// the index. An unknown key, or one mapped to an empty topic, shows a message that names
        /// the key.
        /// </summary>
        public void HandleHelpRequest(string HelpWhat)
        {
            bool   BrowseIndex = false;
            string HelpTopic = "";
            switch (HelpWhat)
            {
                case "Help_Intro":       HelpTopic = "Introduction.htm";                     break;
                case "Help_Index" :      BrowseIndex = true; break;
                case "Mf_Modules" :      HelpTopic = "Modules.htm"; break;
                case "Mf_Function" :     HelpTopic = "Functions.htm"; break;
                case "Mf_Signals" :      HelpTopic = "Signals2.htm"; break;
                case "ControllerIPSetup":HelpTopic = "ControllerIPSetup.htm"; break;
                case "WebServerSettings":HelpTopic = "WebServerSettings.htm"; break;

                case "Fx_Alarm":         HelpTopic = "Intruder_alarm.htm"; break;
                case "Fx_Smoke":         HelpTopic = "Smoke_alarm.htm"; break;
                case "Fx_Water":         HelpTopic = "Water_alarm.htm"; break;
                case "Fx_AnaLink":       HelpTopic = "Temperature_level.htm"; break;
                case "FxAnaLink_Humid":  HelpTopic = "Humidity_level.htm"; break;
                case "FxAnaLink_Wind":   HelpTopic = "Wind_speed.htm"; break;
                case "Fx_AnaLink_Lux":   HelpTopic = "Light_level.htm"; break;
                case "Fx_Calendar":      HelpTopic = "Calendar.htm"; break;
                case "Fx_ConstLight":    HelpTopic = "Constant_light.htm"; break;
                case "Fx_Dimmer":        HelpTopic = "Dimable_light.htm"; break;
                case "Fx_Light":         HelpTopic = "Light.htm"; break;
                case "Fx_Toggle":        HelpTopic = "Toggle.htm"; break;
                case "Fx_Monostable":    HelpTopic = "Monostable.htm"; break;
                case "Fx_CarHeating":     HelpTopic = "Car_Heating.htm"; break;
                case "Fx_MultiGate":     HelpTopic = "Multigate.htm"; break;
                
                case "Fx_RollerBlind":   HelpTopic = "Rollerblind_control.htm"; break;
                case "Fx_Window":        HelpTopic = "Window_control.htm"; break;
                case "Fx_TempReg":       HelpTopic = "Temperature_regulation.htm"; break;
                case "Fx_ThermoStat":    HelpTopic = "Thermostat.htm"; break;
                case "Fx_Timer":         HelpTopic = "Timer_functions.htm"; break;
                case "Fx_Watch":         HelpTopic = "Real_time_clock.htm"; break;
                case "Fx_Sequence":      HelpTopic = "Sequence.htm"; break;
                case "Fx_Record":        HelpTopic = "Record.htm"; break;
                case "Fx_SMS":           HelpTopic = "SMS.htm"; break;
                case "Fx_DataLog":       HelpTopic = "Datalogging.htm"; break;
                case "Fx_Energy":        HelpTopic = "Energymeter.htm"; break;
                
                case "setup_Rooms":           HelpTopic = "Define_room.htm"; break;
                case "setup_UserInfo":        HelpTopic = "User_info.htm"; break;
                case "setup_InstallerInfo":   HelpTopic = "Installer_info.htm"; break;
                case "setup_ProgramSetting":  HelpTopic = "Properties.htm"; break;
                case "setup_ComPort":         HelpTopic = "Com_setup.htm"; break;
                case "setup_Project":         HelpTopic = "Project_settings.htm"; break;
                // This key is mapped to an empty topic, so it shows the no-help message and no
                // help page opens.
                case "setup_ProjetGlobal":    HelpTopic = ""; break;
                case "setup_TouchScreen":     HelpTopic = "Touch_screen_config_settings.htm"; break;
                
                case "Tool_Firmware":         HelpTopic = "Firmware.htm"; break;
                case "Tool_Logs":             HelpTopic = "Debug_tool.htm"; break;
                case "filterSettings":        HelpTopic = "filterSettings.htm"; break;
                
                case "FTPServerSettings":     HelpTopic = "FTP_Server_Keys.htm"; break;
                case "ModuleTagSetup":        HelpTopic = "Module_TAG_Setup.htm"; break;
            }

            // Find out if Help Index should be showed
            if (BrowseIndex==true)
            {
                try
                {

                    // Any failure, such as a missing help file for the selected language, is
                    // caught and reported as no help for that language.
                    Help.ShowHelpIndex(null, myProgramUserSettings.GetHelpFileUrl());
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("No Help Available on selected language :" + myProgramUserSettings.SelectedLanguage);
                }
            }
            else
            {

                // safety catch for not implemented yet !!
                if (HelpTopic != "")
                {

                    try
                    {

                        Help.ShowHelp(null, myProgramUserSettings.GetHelpFileUrl(), HelpTopic);
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show("No Help Available on selected language :" + myProgramUserSettings.SelectedLanguage);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("No Help Available on selected language :"+HelpWhat);
                }
            }
        }

        /// <summary>
        /// Dialog_OpenFile, show a dialog for selecting a *.scc file. The
        /// caller must handle the use cancel, so application won't 
        /// be able to continue
        /// </summary>
        /// <returns>TRUE on File is choosen, FALSE on cancel</returns>
        private bool Dialog_OpenFile()
        {
            openFileDialog1.InitialDirectory = (myProgramUserSettings.Folder_Project);
            openFileDialog1.FileName = cs_FileName;
            openFileDialog1.Filter = cs_FileFilter;
            openFileDialog1.Title = sFileOpenTitle;

            DialogResult result = openFileDialog1.ShowDialog();

            string DetailInfo="";
            if (result == DialogResult.OK)
            {
                // Reset before loading so values from the previous project do not carry over when
                // the new file does not set them.
                myGlobalConfig.UpdateInternetDateTime = false;
                // The value -12 is written when a project is opened from the dialog, together with
                // turning off the internet time update.
                myGlobalConfig.InternetSyncDateTime = -12;
                myGlobalConfig.TouchNameOnProject.Clear();
                // initialize internal structure for modules (all closet) 
                for (int i = 0; i < myGlobalConfig.m_ModulesTypeNumber.Length; i++)
                {
                    myGlobalConfig.m_ModulesTypeNumber[i] = 0;
                }

                // The module layout is reset before loading so it can be rebuilt from the file's
                // modules.
                UC_Modules.Init_ModulePlace(false);

                LoadFileResult x=OpenConfiguration(openFileDialog1.FileName, ref DetailInfo);
                string errMsg;
                string errTitle;
                switch (x)
                {
                case LoadFileResult.Ok:
                    myGlobalConfig.UploadProjectFromController = false;
                    // update UserControls with information from loaded file
                    SetupFormsAfterLoad();
                    // Later saves go to this path, so it is set only after a successful load.
                    myGlobalConfig.SCC_file = openFileDialog1.FileName;   // The configuration file to save to is the one just loaded
                    modemSignalStatusTooltip.Image = Properties.Resources.segnale_none1;
                    modemSignalStatusTooltip.ToolTipText = LanguageHolder.GetText("GsmSignalNone", "No GSM Signal");
                    string lastOpenProjectRootForTouch;
                    lastOpenProjectRootForTouch = openFileDialog1.FileName;
                    // Drops the last four characters of the chosen path, which for a name ending
                    // in ".scc" leaves the project path without its extension. A path shorter than
                    // four characters would throw here.
                    lastOpenProjectRootForTouch = lastOpenProjectRootForTouch.Remove(lastOpenProjectRootForTouch.Length - 4, 4);
                    myGlobalConfig.LastOpenProjectRootForTouch = lastOpenProjectRootForTouch;
                    return true;
                // The forms are not refreshed on this path, since no project was loaded.
                case LoadFileResult.SCC_fileError:
                    errMsg = msg_FileError + CrLf + CrLf + openFileDialog1.FileName + CrLf + " " + msg_FileNotFound;
                    errTitle = sFileOpenTitle;
                    this.Invoke(m_ErrorMessageHandler, new object[] { errTitle, errMsg });
                    break;
                // The project data is in memory even though its touch screens were removed, so the
                // forms are refreshed before the error is shown.
                case LoadFileResult.Touch_FileError:
                    SetupFormsAfterLoad();
                    errMsg = msg_FileError + CrLf + CrLf + msg_TouchNotFound + CrLf + CrLf + DetailInfo + CrLf + CrLf + msg_TouchRemoved;
                    errTitle = sFileOpenTitle;
                    this.Invoke(m_ErrorMessageHandler, new object[] { errTitle, errMsg });
                    break;
                }
            }
            return false;   // Was unable to open a config file.
        }
        /// <summary>
        /// Loads a project file and checks that every touch source file it refers to exists.
        /// Returns SCC_fileError when the project itself cannot be loaded, with the loader detail
        /// appended to DetailInfo, and Touch_FileError when the project loaded but touch files are
        /// missing. DetailInfo is appended to, so callers pass an empty string.
        /// </summary>
        private LoadFileResult OpenConfiguration(String FileToOpen, ref string DetailInfo)
        {
            string LoadDetailInfo="";
            if (MajorConfig.LoadConfiguration(FileToOpen, false,ref LoadDetailInfo))
            {
                // recalculate the touch ports, so the next free port follows the loaded panels
                myMainTouchConfig.SetTouchIpAdresses();
                string[] touchListPath = myMainTouchConfig.GetTouchSourceDir();
                if (touchListPath != null && touchListPath.Length > 0)
                {
                    bool allTouchAreOk = true;
                    for (int i = 0; i < touchListPath.Length; i++)
                    {
                        if (!File.Exists(touchListPath[i]))
                        {
                            // Each missing touch file path is appended on its own line, so
                            // DetailInfo lists every missing file, not only the first one found.
                            DetailInfo += touchListPath[i] + CrLf;
                            allTouchAreOk = false;
                        }
                    }
                    // Touch files missing while the project was uploaded from the controller do
                    // not reset anything, so the touch setup is kept and the load counts as Ok.
                    if (!allTouchAreOk && !myGlobalConfig.UploadProjectFromController)
                    {
                        // When any linked touch file is missing, the whole touch configuration and
                        // every touch screen module are dropped, not just the missing ones, and
                        // the touch buttons are disabled.
                        myMainTouchConfig.ResetConfig();
                        myModules.RemoveAllTouchScreens();
                        TouchShortcut.Enabled = Btn_TouchScreen.Enabled = mEdit_TOUCH_screen.Enabled = false;
                        return LoadFileResult.Touch_FileError;
                    }
                }
                // change some buttons state
                TouchShortcut.Enabled = Btn_TouchScreen.Enabled = mEdit_TOUCH_screen.Enabled = myModules.TouchScreenExist();
                return LoadFileResult.Ok;
            }
            DetailInfo += LoadDetailInfo;
            return LoadFileResult.SCC_fileError;
        }
    }
}
