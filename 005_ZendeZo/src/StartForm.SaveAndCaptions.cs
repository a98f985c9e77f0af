/*
 * Builds small HTML fragments for a module's place, its bus and separator rows, runs the save flow
 * for the project file, and loads every localized caption the form uses. The save flow starts in
 * Dialog_SaveBeforeOpenNewFile, which asks the user only when CurrentFileIsChanged is set and on
 * Yes hands over to Dialog_SaveFile. The Dialog_Save* methods show a SaveFileDialog when the
 * project still has the unsaved placeholder name, when save-as is requested, or when it was just
 * uploaded from the controller. They then call SaveConfiguration or SaveConfigurationNew, which
 * write a DUP file, an SCC file and the touch data in that order and stop at the first step that
 * fails. After a save, the path is stored as LastSavedProject in the user settings and the
 * recent-files list is rebuilt. setLanguageCaptions fills the caption fields that GetHTMLBus and
 * the save prompt read, and it runs again whenever the language changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ZendeZo.Configuration;
using ZendeZo.ErrorHandler;
using LanguageDataLoader;
using ConfigDataLoader;
using ConfigLoader;

namespace ZendeZo
{
    public partial class StartForm : Form
    {
        /// <summary>
        /// Picks the most specific placement level that has any value: cabinet first, then
        /// floor/room/location, then building. A null module gives an empty string. C# turns a null
        /// operand of string + into an empty string, so parts that are null simply vanish from the
        /// result.
        /// </summary>
        private string GetHTMLplace(ModuleLocation ThisModule)
        {
            // Starts empty so that a null module returns "" rather than null.
            string sPlace = "";

            if (ThisModule!=null)
            {
                // When maximum 2 hierarki exists in placement 1 and 2,
                // Displalt XX.YY
                if (ThisModule.Cabinet!=null || ThisModule.SubCabinet!=null)
                {
                    // Joins the two parts directly with nothing between them. Example: Cabinet "A"
                    // and SubCabinet "3" give "A3". Cabinet "A" with a null SubCabinet gives just
                    // "A".
                    sPlace = ThisModule.Cabinet + ThisModule.SubCabinet;
                }
                else
                    if (ThisModule.Floor!=null || ThisModule.Location !=null ||ThisModule.Room !=null)
                {
                    // Example: Floor "1", Room "12" and a null Location give "1  12 ", with two
                    // spaces after the floor and a trailing space where the location would be.
                    sPlace =ThisModule.Floor + "  " + ThisModule.Room + " " + ThisModule.Location;
                }
                else  //Only use buildingname
                {
                    // Returns Building as it stands, so a null Building makes the method return
                    // null instead of "".
                    sPlace = ThisModule.Building;
                }
            }
            return sPlace;
        }

        /// <summary>
        /// A bus number of zero or below means the module sits on the internal bus and gets the
        /// plain internal-bus caption. A positive number gives a bold label. Example: 3 gives
        /// "&lt;b&gt;Bus Module 3&lt;/b&gt;" with the English captions.
        /// </summary>
        private string GetHTMLBus(int BusNumber)
        {
            // s_InternalBus and s_BusModule are set by setLanguageCaptions, so captions must be
            // loaded before this runs.
            string BusText = s_InternalBus;

            if (BusNumber >0)
            {
                BusText = "<b>" + s_BusModule + " " + BusNumber.ToString() + "</b>";
            }
            return BusText;

        }
        /// <summary>
        /// Builds one table row holding NoCells cells, each with a full-width 1-pixel horizontal
        /// rule. Example: 2 gives "&lt;tr&gt;" + two identical &lt;td&gt; cells + "&lt;/tr&gt;".
        /// Zero or a negative count gives an empty "&lt;tr&gt;&lt;/tr&gt;".
        /// </summary>
        private string GetHTMLSeperators(int NoCells)
        {
            string THstr = "";

            for(int i=0;i<NoCells;i++)
            {
                // Strings are immutable, so each += builds a new string; the cost grows with the
                // cell count.
                THstr += "<td><HR WIDTH=\"100%\" SIZE=\"1\"></td>";   //  All on same row
            }
            return "<tr>" + THstr + "</tr>";                          // Generated on Seperate row
        }

        /// <summary>
        /// Returns true when the caller may go on and false when the user pressed Cancel or did not
        /// save. With no unsaved changes it returns true without asking.
        /// </summary>
        private bool Dialog_SaveBeforeOpenNewFile(string DialogHeadline)
        {
            // The prompt stacks the current project path, the changed notice and the save
            // question, separated by blank lines. DialogHeadline becomes the box caption, for
            // example sFileSaveBeforeOpen.
            string SaveMsg = myGlobalConfig.SCC_file + "\r\n\r\n " + sFileIsChanged + "\r\n\r\n" + sFileAskSave;

            // With no unsaved changes, no dialog is shown at all.
            if (CurrentFileIsChanged)
            {
                DialogResult AskResult = MessageBox.Show(SaveMsg, DialogHeadline, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (AskResult == DialogResult.Yes)
                {
                    // The caller continues only if the save really happened. Dialog_SaveFile
                    // returns false when its file dialog is cancelled, so that cancel also stops
                    // the caller. Passing false means a file dialog appears only for an unsaved or
                    // just-uploaded project.
                    return Dialog_SaveFile(false);
                }
                else
                    if (AskResult == DialogResult.Cancel)
                {
                    // Cancel stops the caller. The No button falls through to true, so the caller
                    // goes on and the changes are discarded.
                    return false;
                }
                else
                    return true;
            }
            else
                return true;
        }

        // Dialog to select Filename for saving New file in Controler.
        public void Dialog_SaveFileForTouch()
        {
            // Asks for a file name only after a project was uploaded from the controller. In every
            // other case nothing is written and AbortSave is set so the pending operation stops.
            string SelectedFile = "";
            bool SaveAs = false;

            // UploadProjectFromController is the only thing that can set SaveAs here; the method
            // takes no parameter.
            if (myGlobalConfig.UploadProjectFromController)
            {
                SaveAs = true;     // Always save as new
            }


            if (SaveAs)
            {
                SaveFileDialog SaveDialog1 = new SaveFileDialog();

                SaveDialog1.InitialDirectory = myProgramUserSettings.Folder_Project;
                // The proposed name is the project name plus ".scc", placed in the user's project
                // folder.
                SaveDialog1.FileName = myGlobalConfig.ProjectName + ".scc";
                SaveDialog1.DefaultExt = "scc";
                SaveDialog1.AddExtension = true;
                SaveDialog1.Filter = cs_FileFilter;
                SaveDialog1.Title = sFileSaveAsTitle;
                // OverwritePrompt makes the dialog ask before an existing file is replaced, so an
                // OK here means the user accepted any overwrite.
                SaveDialog1.OverwritePrompt = true;

                DialogResult SaveResult = SaveDialog1.ShowDialog();

                if (SaveResult == DialogResult.OK)
                {
                    SelectedFile = SaveDialog1.FileName;

                    // Inside this branch SaveAs is true, so the first call is the one taken.
                    // SaveConfiguration sets MakeCopy to true in any case.
                    if (SaveAs)
                    {
                        SaveConfiguration(SelectedFile, true);
                    }
                    else
                        SaveConfiguration(SelectedFile, false);

                    // Clearing the upload flag means later saves no longer force a file dialog and
                    // can overwrite the chosen file directly. SaveConfiguration returns nothing
                    // and reports its own failures by message box and log, so the steps below run
                    // whether or not the write succeeded.
                    myGlobalConfig.UploadProjectFromController = false;
                    //Store last saved SCC file in Settingsfile
                    myProgramUserSettings.LastSavedProject = SelectedFile;
                    myProgramUserSettings.saveMySettings();
                    // SetMruList is called after the settings are saved so the recent-files menu
                    // includes the new path.
                    SetMruList();
                }
                else
                    myGlobalConfig.AbortSave = true;       // Abot any new upload/download - cancel pressed

            }
            else
                myGlobalConfig.AbortSave = true;
        }



        //Prompts to select filename when saving for a new file

        private bool Dialog_SaveFile(bool SaveAs)
        {
            // Returns true when a save was attempted and false when the user cancelled the file
            // dialog. A just-uploaded project is always treated as save-as. A project that already
            // has a real file name is overwritten in place without any dialog.
            string SelectedFile = "";

            if (myGlobalConfig.UploadProjectFromController)
            {
                SaveAs = true;     // Always save as new, if afte Upload
            }


            // Example: a new project still carries the cs_UnsavedProjectfile placeholder, so even
            // with SaveAs false the dialog opens and the result is written with
            // SaveConfiguration(file, false).
            if (myGlobalConfig.SCC_file == cs_UnsavedProjectfile || SaveAs)
            {
                SaveFileDialog SaveDialog1 = new SaveFileDialog();

                SaveDialog1.InitialDirectory = myProgramUserSettings.Folder_Project;
                SaveDialog1.FileName = myGlobalConfig.ProjectName + ".scc";
                SaveDialog1.DefaultExt = "scc";
                SaveDialog1.AddExtension = true;
                SaveDialog1.Filter = cs_FileFilter;
                SaveDialog1.Title = sFileSaveAsTitle;
                SaveDialog1.OverwritePrompt = true;

                DialogResult SaveResult = SaveDialog1.ShowDialog();

                if (SaveResult == DialogResult.OK)
                {
                    SelectedFile = SaveDialog1.FileName;

                    if (SaveAs)
                    {
                        SaveConfiguration(SelectedFile, true);
                    }
                    else
                        SaveConfiguration(SelectedFile, false);

                    myGlobalConfig.UploadProjectFromController = false;
                    // Unlike the other two dialog methods in this file, this one also records the
                    // project root plus project name in LastOpenProjectRootForTouch.
                    myGlobalConfig.LastOpenProjectRootForTouch = myGlobalConfig.ProjectRoot + myGlobalConfig.ProjectName;
                    //Store last saved SCC file in Settingsfile
                    myProgramUserSettings.LastSavedProject = SelectedFile;
                    myProgramUserSettings.saveMySettings();
                    SetMruList();
                    return (true);
                }
                    // On cancel, NewProject is cleared and false is returned.
                    // Dialog_SaveBeforeOpenNewFile passes this false on so its caller stops.
                    myGlobalConfig.NewProject = false;
                    return (false);
            }
            else{
                // The existing file is overwritten with no dialog. The false argument has no
                // effect, because SaveConfiguration forces MakeCopy to true.
                SaveConfiguration(myGlobalConfig.SCC_file, false);
                myGlobalConfig.UploadProjectFromController = false;
                //Store last saved SCC file in Settingsfile
                myProgramUserSettings.LastSavedProject = myGlobalConfig.SCC_file;
                // The settings are rewritten even though the path is unchanged, so the
                // recent-files list is refreshed every time.
                myProgramUserSettings.saveMySettings();
                SetMruList();
                return (true);
            }
        }


        //Prompts to select filename when saving for a new file

        private bool Dialog_SaveFileNew(bool SaveAs)
        {
            // Follows the same decisions as Dialog_SaveFile, but a file picked in the dialog is
            // written through SaveConfigurationNew. On cancel it only returns false; it leaves
            // NewProject and LastOpenProjectRootForTouch untouched.
            string SelectedFile = "";

            if (myGlobalConfig.UploadProjectFromController)
            {
                SaveAs = true;     // Always save as new, if afte Upload
            }

            if (myGlobalConfig.SCC_file == cs_UnsavedProjectfile || SaveAs)
            {
                SaveFileDialog SaveDialog1 = new SaveFileDialog();

                SaveDialog1.InitialDirectory = myProgramUserSettings.Folder_Project;
                SaveDialog1.FileName = myGlobalConfig.ProjectName + ".scc";
                SaveDialog1.DefaultExt = "scc";
                SaveDialog1.AddExtension = true;
                SaveDialog1.Filter = cs_FileFilter;
                SaveDialog1.Title = sFileSaveAsTitle;
                SaveDialog1.OverwritePrompt = true;

                DialogResult SaveResult = SaveDialog1.ShowDialog();

                if (SaveResult == DialogResult.OK)
                {
                    SelectedFile = SaveDialog1.FileName;

                    if (SaveAs)
                    {
                        // Both branches reach SaveConfigurationNew, and the flag passed in is
                        // replaced by true inside it.
                        SaveConfigurationNew(SelectedFile, true);
                    }
                    else
                        SaveConfigurationNew(SelectedFile, false);

                    myGlobalConfig.UploadProjectFromController = false;
                    //Store last saved SCC file in Settingsfile
                    myProgramUserSettings.LastSavedProject = SelectedFile;
                    myProgramUserSettings.saveMySettings();
                    SetMruList();
                    return (true);
                }
                else
                    return (false);
            }
            else
            {
                // When the project already has a file and save-as is not forced, the write goes
                // through SaveConfiguration, not SaveConfigurationNew, so the touch data is
                // written with ConfigLoader.TouchData_Tofile.
                SaveConfiguration(myGlobalConfig.SCC_file, false);
                myGlobalConfig.UploadProjectFromController = false;
                //Store last saved SCC file in Settingsfile
                myProgramUserSettings.LastSavedProject = myGlobalConfig.SCC_file;
                myProgramUserSettings.saveMySettings();
                SetMruList();
                return (true);
            }
        }
        /// <summary>
        /// Writes the project in three dependent steps: the DUP file, then the SCC file, then the
        /// touch data through TouchData_TofileNew. Each step runs only if the one before it
        /// returned true. Every failure shows the same localized read-only message and logs one
        /// error entry.
        /// </summary>
        private void SaveConfigurationNew(string SCCfilename, bool MakeCopy)
        {
            // The argument is overwritten, so every call writes the touch data with MakeCopy true
            // whatever the caller passed.
            MakeCopy = true;

            if (MajorConfig.CreateDUPfile(SCCfilename))
            {
                if (MajorConfig.CreateSCCfile(SCCfilename))
                {
                    if (ConfigLoader.TouchData_TofileNew(SCCfilename, MakeCopy))
                    {
                        // File saved in Controller - no newprojecct
                        myGlobalConfig.NewProject = false;
                        // Clearing the changed mark keeps Dialog_SaveBeforeOpenNewFile from asking
                        // again until the project is edited.
                        MarkFileChanged(false);
                        myErrorLog.AddToLog("Saved Config", "Ok", SCCfilename);
                    }
                    else
                    {
                        // As in SaveConfiguration, the same read-only message is shown whichever
                        // step fails. The third log field names the step that failed.
                        MessageBox.Show(LanguageHolder.GetText("lblFileReadOnly", "Error: the file cannot be overwritten because it is read only."), "",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Stop);
                        myErrorLog.AddToLog("Saving Configuration", "Error", "Touch files");
                    }
                }
                else
                {
                    MessageBox.Show(LanguageHolder.GetText("lblFileReadOnly", "Error: the file cannot be overwritten because it is read only."), "",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Stop);
                    // When the SCC step fails, the log entry names the target file.
                    myErrorLog.AddToLog("Saving Configuration", "Error", SCCfilename);
                }
            }
            else
            {
                MessageBox.Show(LanguageHolder.GetText("lblFileReadOnly", "Error: the file cannot be overwritten because it is read only."), "",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Stop);
                // When the first step fails, the log entry names the DUP file instead of the
                // project file, and the later steps never run.
                myErrorLog.AddToLog("Saving Configuration", "Error", "DuplineConfig.dup");
            }
        }


        /// <summary>
        /// Same three-step write as SaveConfigurationNew. The only difference is that the touch
        /// data goes through ConfigLoader.TouchData_Tofile. Neither this method nor
        /// SaveConfigurationNew returns a result, so callers cannot tell success from failure.
        /// </summary>
        private void SaveConfiguration(string SCCfilename, bool MakeCopy)
        {
            // MakeCopy is forced to true, so the value passed by the Dialog_Save* callers has no
            // effect.
            MakeCopy = true;
            
            if (MajorConfig.CreateDUPfile(SCCfilename))
            {
                if (MajorConfig.CreateSCCfile(SCCfilename))
                {
                    if (ConfigLoader.TouchData_Tofile(SCCfilename, MakeCopy))
                    { 
                        // File saved in Controller - no newprojecct
                        myGlobalConfig.NewProject = false;
                        MarkFileChanged(false);
                        myErrorLog.AddToLog("Saved Config", "Ok", SCCfilename);
                    }
                    else
                    {
                        MessageBox.Show(LanguageHolder.GetText("lblFileReadOnly", "Error: the file cannot be overwritten because it is read only."), "",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Stop);
                        // "Touch files" in the log marks a failure in the third step, after the
                        // DUP and SCC files were already written.
                        myErrorLog.AddToLog("Saving Configuration", "Error", "Touch files");
                    }
                }
                else
                {
                    MessageBox.Show(LanguageHolder.GetText("lblFileReadOnly", "Error: the file cannot be overwritten because it is read only."), "",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Stop);
                    myErrorLog.AddToLog("Saving Configuration", "Error", SCCfilename);
                }
            }
            else
            {            
                MessageBox.Show(LanguageHolder.GetText("lblFileReadOnly", "Error: the file cannot be overwritten because it is read only."), "",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Stop);
                myErrorLog.AddToLog("Saving Configuration", "Error", "DuplineConfig.dup");
            }
        }
        
        /// <summary>
        /// Handler for the settings' language-changed event. It ignores both arguments and reloads
        /// every caption, so open menus and stored message texts switch language while the program
        /// runs.
        /// </summary>
        private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            setLanguageCaptions();
        }
        /// <summary>
        /// A second entry point to the same caption load, separate from the event handler.
        /// </summary>
        private void ReadCaptions()
        {
            setLanguageCaptions();
        }
        /// <summary>
        /// Each GetText call takes a language key and an English fallback. Chained assignments give
        /// one translated text to several targets at once, such as a menu item, a print item and a
        /// button. Because GetHTMLBus, the save prompts and the live-data view read the string
        /// fields set here, this must run before any of them.
        /// </summary>
        private void setLanguageCaptions()
        {
            // The localized title is kept in ThisFormHeadLine as well as in the window text.
            ThisFormHeadLine = this.Text = LanguageHolder.GetText("[Form_Main]", "zendezo Configurator");

            mFile.Text = LanguageHolder.GetText("mFile", "File");
            mFilenewProject.Text = LanguageHolder.GetText("mFilenewProject", "Create New project...");
            mFileOpenProject.Text = LanguageHolder.GetText("mFileOpenProject", "Open existing project...");
            mFileSaveProject.Text = LanguageHolder.GetText("mFileSaveProject", "Save Project");
            mFileSaveProjectAs.Text = LanguageHolder.GetText("mFileSaveProjectAs", "Save project as...");
            // The menu item and the toolbar button's tooltip share one text, and so do the
            // write/download pair on the next line.
            mFileReadController.Text = ts_Upload.ToolTipText = LanguageHolder.GetText("mFileReadController", "Read Project From Controller...");
            mFileWriteController.Text = ts_Download.ToolTipText= LanguageHolder.GetText("mFileWriteController", "Write project To Controller...");
            mFile_Print.Text = LanguageHolder.GetText("mFilePrint", "Print");

            //Toolstrip/Statusline modem info
            modemSignalStatusTooltip.Text = "GSM";

            mFile_Recent.Text = LanguageHolder.GetText("mFileRecent", "Recent files");
            // The Exit text is also stored in LiveData_Captions[12], so the live-data view shows
            // the same word as the File menu.
            mFileExit.Text = LiveData_Captions[12] = LanguageHolder.GetText("mFileExit", "Exit");
            M_Edit.Text = LanguageHolder.GetText("s_Edit", "Edit");
            mEdit_ModuleSetup.Text = btn_EditModuleSetup.Text = LanguageHolder.GetText("mEdit_Modules", "Edit Module Setup");
            mEdit_SignalNames.Text = btn_Edit_SignalNames.Text = LanguageHolder.GetText("mEdit_Signals", "Edit Signals");
            mEdit_Funktioner.Text = btn_Edit_Functions.Text = LanguageHolder.GetText("mEdit_Functions", "Edit Functions");
            s_Refresh = LanguageHolder.GetText("s_Refresh", "Refresh");
            // One key feeds five targets: the caption field, three menu items and a button.
            s_SimulatedHab = mEdit_RecordPb.Text = m_View_RecordRb.Text = mPrint_RecPb.Text = btn_RecPb.Text = LanguageHolder.GetText("s_SimulatedHab", "Simulated occupation");
            mView_UnUsed_Signals.Text = mPrint_UnusedSignals.Text = LanguageHolder.GetText("s_ViewUnUsedSignals", "Unused signals");
            mPrint_SignalsWhereUsed.Text = mView_SignalsWhereUsed.Text = LanguageHolder.GetText("s_SignalsWhereUsed", "Signals Where used");
            mEdit_UserFunctions.Text = LanguageHolder.GetText("mEdit_UserFx", "User Functions");
            s_SMSsetup = m_SMS_setup.Text = m_View_SMSsetup.Text = mPrint_SMSconfig.Text = Btn_Sms.Text = LanguageHolder.GetText("s_SMSsetup", "SMS Setup");
            mEdit_DataLogger.Text = btn_DataLog.Text = mPrint_DataLog.Text = m_View_DataLog.Text = LanguageHolder.GetText("s_LogSetup", "Log Setup");
            mEdit_TOUCH_screen.Text = Btn_TouchScreen.Text = LanguageHolder.GetText("s_TouchSetup", "Touch Screen Setup");
            mEdit_WEB_signals.Text = LanguageHolder.GetText("s_WEBsetup", "WEB signals");

            M_View.Text = LanguageHolder.GetText("mView", "View");
            mView_Modules.Text = mPrint_ModuleList.Text = LanguageHolder.GetText("mView_Modules", "Module List");
            mView_CountItem.Text = LanguageHolder.GetText("mView_ModulesCount", "Bill of Materials");
            mView_Coding.Text = mPrint_CodingList.Text = LanguageHolder.GetText("mView_Coding", "Module Address Coding");
            m_ComponentList.Text = LanguageHolder.GetText("lblComponentList", "Available modules");
            mPrint_Unused_IO.Text = mView_UnUsed_IO.Text = LanguageHolder.GetText("mView_Unused", "Unused IO's");
            // LiveData_Captions[13] receives the Live Data menu text here, apart from the
            // live-data block further down.
            m_LiveData.Text = LiveData_Captions[13] = LanguageHolder.GetText("mView_LiveData", "Live Data");
            s_FunctionSignals = mView_FunctionCoding.Text = mPrint_Functions.Text = LanguageHolder.GetText("s_FunctionSignals", "Function Configuration");
            mView_FunctionInfo.Text = tsView_FunctionInfo.Text = LanguageHolder.GetText("S_FunctionInfo", "Function Information");


            s_Place = LanguageHolder.GetText("s_Place", "Place");
            s_StartSignals = LanguageHolder.GetText("s_StartSignals", "Start Simulated Occupation by");
            s_Recordfx = LanguageHolder.GetText("s_Recordfx", "Recorded Functions");
            s_FunctionType = LanguageHolder.GetText("s_FunctionType", "Function Type");
            // Index 17 of LiveData_Captions is also filled here, next to the function captions.
            s_FunctionName = LiveData_Captions[17] = LanguageHolder.GetText("s_FunctionName", "Function Name");

            mHelp.Text = LanguageHolder.GetText("s_Help", "Help");
            mHelp_About.Text = LanguageHolder.GetText("s_HelpAbout", "About this program");
            mHelp_Introduction.Text = LanguageHolder.GetText("S_Introduction", "Help start");
            m_HelpIndex.Text = LanguageHolder.GetText("s_Index", "Help Index");
            M_Project.Text = LanguageHolder.GetText("s_Project", "Project");
            m_ProjectSetup.Text = LanguageHolder.GetText("s_ProjectSetup", "Settings");

            M_Tools.Text = LanguageHolder.GetText("mTools", "Tools");
            mTools_ProgramProperties.Text = LanguageHolder.GetText("s_ProgramProperties", "Program properties");
            mTools_Controller.Text = LanguageHolder.GetText("s_ControllerTools", "Controller Tools");
            mTools_RestartCom.Text = LanguageHolder.GetText("mTools_RestartCom", "Restart Communication");

            main_ComStopped = LanguageHolder.GetText("main_ComStopped", "Communication Stopped");
            // ThisFormStatus keeps the localized "Ready" text along with the status label.
            ThisFormStatus = main_StatusInfo.Text = LanguageHolder.GetText("main_StatusInfo", "Ready");
            main_NoComm = LanguageHolder.GetText("main_CommWait", "Looking for Controller");
            main_CommOk = LanguageHolder.GetText("main_CommOk", "Communication Ok");
            main_CommEstabish = LanguageHolder.GetText("main_CommEstabish", "Making Connection");

            msg_FileNotFound = LanguageHolder.GetText("msg_FileNotFound", "Could not find projectfile");
            msg_FileError = LanguageHolder.GetText("msg_FileError", "Error by reading projectfile");
            msg_NoCfg = LanguageHolder.GetText("msg_NoCfg", "No Configuration in Controller");
            msg_TouchNotFound = LanguageHolder.GetText("msg_TouchNotFound", "The following Touch configuration file(s)  could not be opened");
            msg_TouchRemoved = LanguageHolder.GetText("msg_TouchRemoved", "Touch screens are removed from project");

            sFileOpenTitle = LanguageHolder.GetText("sFileOpenTitle", "Open zendezo project");
            sFileSaveTitle = LanguageHolder.GetText("sFileSaveTitle", "Save zendezo project");
            sFileSaveAsTitle = LanguageHolder.GetText("sFileSaveAsTitle", "Save zendezo project As:");
            // sFileIsChanged and sFileAskSave are read by Dialog_SaveBeforeOpenNewFile when it
            // builds its prompt.
            sFileIsChanged = LanguageHolder.GetText("sFileIsChanged", "Project has been changed.");
            sFileSaveBeforeNew = LanguageHolder.GetText("sFileSaveBeforeNew", "Save changes before start of new project");
            sFileSaveBeforeOpen = LanguageHolder.GetText("sFileSaveBeforeOpen", "Save changes before opening a new project");
            sFileSaveBeforeUpload = LanguageHolder.GetText("sFileSaveBeforeUpload", "Save changes before uploading project from controler");
            sFileSaveBeforeDownLoad = LanguageHolder.GetText("sFileSaveBeforeDownLoad", "Save changes before downloading project to controler");
            sFileAskSave = LanguageHolder.GetText("sFileAskSave", "Do you want to save the changes ?");
            sFileSaveBeforeClose = LanguageHolder.GetText("sFileSaveBeforeClose", "Save changes before closing program");
            sUnSavedMark = LanguageHolder.GetText("sUnSavedMark", "Not Saved");
            s_AutoAddressing = LanguageHolder.GetText("s_AutoAddressing", "Auto Addressing");
            s_ManualAddressing = LanguageHolder.GetText("s_ManualAddressing", "Manuel Addressing");
            // These two captions are what GetHTMLBus returns for internal and numbered buses.
            s_InternalBus = LanguageHolder.GetText("s_InternalBus", "Internal Bus");
            s_BusModule = LanguageHolder.GetText("s_BusModule", "Bus Module");

            sZendeZoBusModule = LanguageHolder.GetText("sZendeZoBusModule", "zendezo Bus module");
            sController = LanguageHolder.GetText("sController", "zendezo Controller");
            sGsmModem = LanguageHolder.GetText("sGsmModem", "GSM module");
            // The type designations are looked up by key like any other text, so a language file
            // can override them.
            sControllerType = LanguageHolder.GetText("sControllerType", "BH8-CTRLX-230");
            sBusModuleType = LanguageHolder.GetText("sBusModuleType", "BH4-CTRLAB-230");
            sGsmModemType = LanguageHolder.GetText("sGsmModemType", "BH4-CTRLAG");
            sNote1 = LanguageHolder.GetText("sNote1", "Note: On All modules, Unused IO should not be assigned any address!");

            // Live Data captions
            LiveData_Captions[0] = LanguageHolder.GetText("s_DigtalInputs", "Digital Input Signals");
            // This block fills indexes 0–2, 5–11, 14–16 and 18. Indexes 12, 13 and 17 are set
            // earlier, together with their menu texts.
            LiveData_Captions[1] = LanguageHolder.GetText("s_DigtalOutputs", "Digital Output Signals");
            LiveData_Captions[2] = LanguageHolder.GetText("s_AnaLinkValues", "AnaLink values");
            LiveData_Captions[5] = LanguageHolder.GetText("s_Signal", "Signal");
            LiveData_Captions[6] = LanguageHolder.GetText("s_Value", "Value");
            LiveData_Captions[7] = LanguageHolder.GetText("s_BusAddress", "Origin");
            LiveData_Captions[8] = LanguageHolder.GetText("s_Range", "Range");
            LiveData_Captions[9] = LanguageHolder.GetText("s_InputLost", "Input Lost");
            LiveData_Captions[10] = LanguageHolder.GetText("s_NotInUse", "Not Used");
            LiveData_Captions[11] = LanguageHolder.GetText("s_ViewSignalType", "Sort By signal types");
            LiveData_Captions[14] = LanguageHolder.GetText("s_NoComm", "Communication lost");
            LiveData_Captions[15] = LanguageHolder.GetText("s_ConfigDifrent", "Configuration Does not match the controller");
            LiveData_Captions[16] = LanguageHolder.GetText("s_FunctionStatus", "Function status signals");
            LiveData_Captions[18] = LanguageHolder.GetText("s_FunctionId", "Function Id");

            s_WarnComm = LanguageHolder.GetText("s_WarnComm", "A copy of this program is running, thus communication can'not be established.");

            s_Connect = LanguageHolder.GetText("s_Connect", "Connect");
            s_Cancel = LanguageHolder.GetText("s_Cancel", "Cancel");
            s_SelectController = LanguageHolder.GetText("s_SelectController", "Select one of the controllers on the list.");

            s_TouchEditor = LanguageHolder.GetText("s_TouchEditor", "Touch screen editor");

            s_ProjectNotSaved = LanguageHolder.GetText("s_ProjectNotSaved", "Before editing the Touch screen, you must save the project first");

            s_NoHelpFound = LanguageHolder.GetText("s_NoHelpFound", "Missing Help");
            s_MissingHelp = LanguageHolder.GetText("s_MissingHelp", "No Help Available on selected language");

            // Index 0 is empty so it adds nothing. The others start with a dot so they can be
            // appended to a signal name. Example: a signal "Alarm" with index 1 gives
            // "Alarm.Siren" in English.
            subsignals[0] = "";
            subsignals[1] = "." + LanguageHolder.GetText("s_subSiren", "Siren");
            subsignals[2] = "." + LanguageHolder.GetText("s_subArmed", "Main Armed");
            subsignals[3] = "." + LanguageHolder.GetText("s_subZoneArmed", "Zone Armed");
            subsignals[4] = "." + LanguageHolder.GetText("t_Buzzer", "Buzzer");

            // The IP address and controller name labels are taken from keys outside the "s_"
            // naming used by the other fields.
            s_IpaddressLabel = LanguageHolder.GetText("w_s_IPLabel", "IP Address");
            s_ControllerNameLabel = LanguageHolder.GetText("Label_name", "Name");

            s_FwConflict = LanguageHolder.GetText("s_FwConflict", "Download to controller is prevented due to possible Firmware conflicts");

            //Toolstrip tooltips
            ts_Error.ToolTipText = s_ToolConflict = LanguageHolder.GetText("s_ToolConflict", "Tool and controller firmware");

            // This is the last caption set. Any new localized field should be added in this method
            // so a language change updates it too.
            s_ControllersFound = LanguageHolder.GetText("s_ControllersFound", "Zendezo Controllers");

        }

        /// <summary>
        /// Disposes the designer-held components only when called with disposing true, that is from
        /// Dispose() rather than the finalizer, and then lets the base Form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
