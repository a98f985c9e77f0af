/*
 * Switches which editor the main form shows, and keeps the status strip in step with the
 * controller link that a background worker drives. Select_Main_UserControl moves between the
 * modules editor and the signals editor. Select_FxControl shows one function editor in panel_Main
 * and hides the other untagged controls, and each Show helper pairs it with that editor's
 * FxToShow. CommWorker runs MyComm.DoWork off the UI thread and reports back through
 * ProgressChanged. Progress values above 190 are read as ComStatus codes, re-raised on the static
 * ComReply event and shown through ShowComRelated and ShowCommStatus. timer_refresh_Tick shares
 * the tik counter, the HideProgresbarOntik flag and the MultipleControllersFound flag with that
 * handler, so it hides the progress bar a few ticks after a transfer ends and opens the controller
 * picker outside the progress callback.
 */
#region Using directives

using System;
using System.Net.Sockets;
using System.Drawing;
using System.Reflection;
using System.Timers;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using ZendeZo.Properties;

#endregion

namespace ZendeZo
{
    /// <summary>
    ///     Main form
    /// </summary>
    public partial class StartForm : Form
    {
        #region 3.2.1.0
        /// <summary>
        /// Takes a command string and brings one main editor to the front. Every call first resets
        /// all seven step labels to Tan. Each named case then lights one label PapayaWhip and marks
        /// its button LightBlue, while the other buttons go back to the system "Control" colour.
        /// Any string that matches none of the four cases, "" included, takes the default branch.
        /// </summary>
        private void Select_Main_UserControl(string ActionToDo)
        {

            L_no1.ForeColor = L_no2.ForeColor = L_no3.ForeColor = L_noA.ForeColor = L_noB.ForeColor = L_noD.ForeColor = L_noC.ForeColor = Color.Tan;
            switch (ActionToDo)
            {
                // A new project hides the signals editor and reinitialises module places.
                // MarkFileChanged(true) then puts the unsaved mark in the title, and an update
                // message goes out before the editors are resized.
                case "NewProject":
                    main_StatusInfo.Text = mFilenewProject.Text;
                    UC_signals.Visible = false;
                    UC_Modules.ShowCurrentModules(false);
                    UC_Modules.Init_ModulePlace(false);
                    UC_Modules.Visible = true;
                    UC_Modules.BringToFront();
                    MarkFileChanged(true);
                    _cDisp.DispatchCustomMessage(Common.CustomDispatchedMessage.GetUpdateMessage());
                    ResizeUserForms();
                    break;
                // EditModules and EditFunctions differ only in the flag given to
                // ShowCurrentModules (false here, true there) and in which label and button they
                // highlight.
                case "EditModules":
                    ResizeUserForms();
                    main_StatusInfo.Text = btn_EditModuleSetup.Text;
                    UC_Modules.ShowCurrentModules(false);
                    UC_Modules.Visible = true;
                    UC_Modules.BringToFront();
                    L_no1.ForeColor = Color.PapayaWhip;

                    btn_EditModuleSetup.BackColor = Color.LightBlue;
                    btn_Edit_SignalNames.BackColor = Color.FromName("Control");
                    btn_Edit_Functions.BackColor = Color.FromName("Control");
                    btn_RecPb.BackColor = Color.FromName("Control");
                    Btn_Sms.BackColor = Color.FromName("Control");
                    Btn_TouchScreen.BackColor = Color.FromName("Control");
                    btn_DataLog.BackColor = Color.FromName("Control");

                    break;
                case "EditFunctions":
                    ResizeUserForms();
                    main_StatusInfo.Text = btn_Edit_Functions.Text;
                    UC_Modules.ShowCurrentModules(true);
                    UC_Modules.Visible = true;
                    UC_Modules.BringToFront();
                    L_no3.ForeColor = Color.PapayaWhip;

                    btn_EditModuleSetup.BackColor = Color.FromName("Control");
                    btn_Edit_SignalNames.BackColor = Color.FromName("Control");
                    btn_Edit_Functions.BackColor = Color.LightBlue;
                    btn_RecPb.BackColor = Color.FromName("Control");
                    Btn_Sms.BackColor = Color.FromName("Control");
                    Btn_TouchScreen.BackColor = Color.FromName("Control");
                    btn_DataLog.BackColor = Color.FromName("Control");

                    break;
                case "EditSignals":
                    ResizeUserForms();
                    main_StatusInfo.Text = btn_Edit_SignalNames.Text;
                    // The signal tree is rebuilt before the editor is shown, so it lists the
                    // signals as they are now.
                    UC_signals.Update_TreeSignals();
                    UC_signals.Visible = true;
                    UC_signals.BringToFront();
                    L_no2.ForeColor = Color.PapayaWhip;

                    btn_EditModuleSetup.BackColor = Color.FromName("Control");
                    btn_Edit_SignalNames.BackColor = Color.LightBlue;
                    btn_Edit_Functions.BackColor = Color.FromName("Control");
                    btn_RecPb.BackColor = Color.FromName("Control");
                    Btn_Sms.BackColor = Color.FromName("Control");
                    Btn_TouchScreen.BackColor = Color.FromName("Control");
                    btn_DataLog.BackColor = Color.FromName("Control");

                    break;
                // Hides both editors and puts them back at (10,10) with FormHeight by FormWidth.
                // SetupFormsAfterLoad later overrides the width with MainWidth through
                // Resize_Main_UserControls.
                default:
                    UC_Modules.Visible = false;
                    UC_signals.Visible = false;

                    UC_Modules.BackColor = SubFormColor;
                    UC_Modules.Top = 10;
                    UC_Modules.Left = 10;
                    UC_Modules.Height = FormHeight;
                    UC_Modules.Width = FormWidth;

                    UC_signals.BackColor = SubFormColor;
                    UC_signals.Top = 10;
                    UC_signals.Left = 10;
                    UC_signals.Height = FormHeight;
                    UC_signals.Width = FormWidth;
                    break;
            }
        }

        /// <summary>
        /// Gives both editors the same size and lines up the signals editor's Top with the modules
        /// editor, so the two share one place. The trees use fixed offsets, so h = 600 gives a 533
        /// high places tree and a 428 high signal tree.
        /// </summary>
        private void Resize_Main_UserControls(int h, int w)
        {
            UC_Modules.Height = h;
            UC_Modules.Width = w;
            UC_signals.Top = UC_Modules.Location.Y;
            UC_signals.Height = h;
            UC_signals.Width = w;
            UC_Modules.treeView_Places.Height = h - 67; // Must specify tree view height so tracking is ok
            UC_signals.SignalTree.Height = h - 172; // Must specify tree view height so tracking is ok
        }

        #endregion

        #region 3.2.2.0

        /// <summary>
        /// Each Show helper first calls Select_FxControl with its own control's Name, which makes
        /// that editor the only visible untagged one and sizes it. Only then does it call FxToShow
        /// to load the chosen module location into it.
        /// </summary>
        private void showRollerBlind(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_RollerBlind.Name);
            uc_RollerBlind.FxToShow(Mplc);
        }

        private void ShowThermostat(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_Thermostat.Name);
            uc_Thermostat.FxToShow(Mplc);
        }

        private void ShowLightFunction(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_LightFunction.Name);
            uc_LightFunction.FxToShow(Mplc);
        }

        private void ShowToggleFunction(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_ToggleFunction.Name);
            uc_ToggleFunction.FxToShow(Mplc);
        }

        private void ShowCarHeatingFunction(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_CarHeating.Name);
            uc_CarHeating.FxToShow(Mplc);
        }

        private void ShowMonostableFunction(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_MonostableFunction.Name);
            uc_MonostableFunction.FxToShow(Mplc);
        }

        private void ShowDimmer(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_Dimmer.Name);
            uc_Dimmer.FxToShow(Mplc);
        }

        private void ShowCalendar(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_Calendar.Name);
            uc_Calendar.FxToShow(Mplc);
        }

        private void ShowRealtime(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_RealTime.Name);
            uc_RealTime.FxToShow(Mplc);
        }

        private void ShowDelay(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_Delay.Name);
            uc_Delay.FxToShow(Mplc);
        }

        private void ShowIntruderAlarm(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_Alarm.Name);
            uc_Alarm.FxToShow(Mplc);
        }

        private void Show_UC_Tempcontrol(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_TempReg.Name);
            uc_TempReg.FxToShow(Mplc);
        }

        private void Show_UC_AnaLink(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_AnaLink.Name);
            uc_AnaLink.FxToShow(Mplc);
        }

        private void Show_Uc_ConstLight(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uC_ConstLight.Name);
            uC_ConstLight.FxToShow(Mplc);
        }

        private void ShowMultigate(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_MultiGate.Name);
            uc_MultiGate.FxToShow(Mplc);
        }

        private void ShowSequence(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(uc_Sequence.Name);
            uc_Sequence.FxToShow(Mplc);
        }
        #endregion

        #region 3.2.3.0

        /// <summary>
        /// Works the same way as the function helpers above: the energy meter editor is selected by
        /// its Name first and then filled with the location.
        /// </summary>
        private void Show_UC_EnergyMeter(ConfigLoader.ModuleLocation Mplc)
        {
            Select_FxControl(UC_Em24.Name);
            UC_Em24.FxToShow(Mplc);
        }
        #endregion

        #region Resize_user_controls

        /// <summary>
        /// Moves every control in panel_Main whose Tag is null to the right of the modules editor,
        /// at its top edge. With UC_Modules at X = 10 and MainWidth = 500, Left becomes 520.
        /// Controls with any non-null Tag keep their place.
        /// </summary>
        private void Resize_FxControls()
        {
            foreach (Control control in panel_Main.Controls)
            {
                if (control.Tag == null)
                {
                    control.Left = UC_Modules.Location.X + MainWidth + 10;
                    control.Top = UC_Modules.Location.Y;
                }
            }
        }

        /// <summary>
        /// Hides, recolours and sizes every untagged control to the fixed FxControlsWidth by
        /// FxControlsHeight. It then shows the one whose Name equals ControlName, and the name
        /// check also applies to tagged controls. Passing "" hides them all unless a control has an
        /// empty Name. SuspendLayout and ResumeLayout turn the many property changes into one
        /// layout pass.
        /// </summary>
        private void Select_FxControl(string ControlName)
        {
            panel_Main.SuspendLayout();
            foreach (Control control in panel_Main.Controls)
            {
                if (control.Tag == null)
                {
                    control.Visible = false;
                    control.BackColor = SubFormColor;
                    control.Top = UC_Modules.Location.Y;
                    control.Width = FxControlsWidth; // Not resizeable
                    control.Height = FxControlsHeight;
                }

                if (control.Name == ControlName)
                {
                    control.Top = UC_Modules.Location.Y;
                    control.BringToFront();
                    control.Visible = true;
                }
            }
            panel_Main.ResumeLayout();
        }

        #endregion

        #region SetNewProject

        /// <summary>
        /// isNewProject stays true only while this runs. The configuration is reset only when the
        /// setup dialog reports a change. If the dialog is left unchanged, only the touch screen
        /// enables at the end are updated.
        /// </summary>
        private void SetNewProjectProperties()
        {
            isNewProject = true;

            //Pop-op configurator with "new Project default settings" parameters
            mySystemSetup.Visible = false;
            // The dialog is hidden first because ShowDialog throws on a form that is already
            // visible. The same is done before the user dialog below.
            mySystemSetup.WhatToDo = System_Setup.ToDo.SetupNewProjectGlobals;
            mySystemSetup.ShowDialog();

            if (mySystemSetup.changed)
            {
                // The user editing dialog opens only when Check_Info returns false for the stored
                // user info.
                bool DummyUser = myProgramUserSettings.Check_Info(myProgramUserSettings.UserInfo);
                if (!DummyUser)
                {
                    mySystemSetup.Visible = false;
                    mySystemSetup.WhatToDo = System_Setup.ToDo.EditUser;
                    mySystemSetup.ShowDialog();
                }
                // IsMultiFloors is captured before ResetConfiguration(true) and written back only
                // if it was true. A false value is left as the reset set it.
                bool multi = myModules.IsMultiFloors;
                MajorConfig.ResetConfiguration(true);
                if (multi) myModules.IsMultiFloors = multi; //restore reset
                myGlobalConfig.UploadProjectFromController = false;
                myGlobalConfig.SCC_file = cs_UnsavedProjectfile;
                myGlobalConfig.ProjectRoot = myProgramUserSettings.Folder_Project + "\\";
                myGlobalConfig.WebServerFunctions = "";
                myGlobalConfig.WebServerLanguage = "eng";
                myGlobalConfig.WebServerPassword = "admin";
                myGlobalConfig.WebServerUsername = "admin";
                myGlobalConfig.WebStyle = "Style0";
                myGlobalConfig.FTPServerKey = "smarthouse";
                myGlobalConfig.TouchNameOnProject.Clear();
                // Sets every per-type module count to zero and keeps the array length.
                for (int i = 0; i < myGlobalConfig.ModulesTypeNumber.Length; i++)
                {
                    myGlobalConfig.ModulesTypeNumber[i] = 0;
                }

                modemSignalStatusTooltip.Image = Resources.segnale_none1;
                modemSignalStatusTooltip.ToolTipText = LanguageHolder.GetText("GsmSignalNone", "No GSM Signal");

                myGlobalConfig.FilterBusInt = null;
                myGlobalConfig.FilterBus1 = null;
                myGlobalConfig.FilterBus2 = null;
                myGlobalConfig.FilterBus3 = null;

                // The title is first set without the unsaved mark.
                // Select_Main_UserControl("NewProject") below calls MarkFileChanged(true) again,
                // so the project ends up marked unsaved.
                MarkFileChanged(false);
                // Passes the modules editor's Name as the command. Unless that name equals one of
                // the case strings, this takes the default branch, hiding and repositioning both
                // editors before the new-project view is built.
                Select_Main_UserControl(UC_Modules.Name);
                Select_FxControl("");
                UC_Modules.Init_ModulePlace(false);

                main_StatusInfo.Text = btn_EditModuleSetup.Text;
                if (myGlobalConfig.AutoAdressing)
                    main_WorkInfo.Text = controllerConnectedMacAddress;
                else
                    main_WorkInfo.Text = controllerConnectedMacAddress;

                // Menus, buttons and SMS controls are disabled before the editor is shown for the
                // new project.
                SetupFormsNoProject();
                Select_Main_UserControl("NewProject");
                UC_signals.RefreshCbos();
            }
            // Runs whether or not the dialog reported a change. The touch screen shortcut, button
            // and menu follow whether the modules include a touch screen.
            TouchShortcut.Enabled = Btn_TouchScreen.Enabled = mEdit_TOUCH_screen.Enabled = myModules.TouchScreenExist();
            isNewProject = false;
        }

        #endregion

        #region MarkFile_and_showInScreen

        /// <summary>
        /// Builds the window title as headline, a bracketed name, an unsaved mark and a new-project
        /// mark. With SCC_file "a.scc", NotSaved true and NewProject true the title reads
        /// "&lt;headline&gt; [a.scc] *&lt;sUnSavedMark&gt; #". The project name is used instead of
        /// the file name when the project came from the controller.
        /// </summary>
        private void MarkFileChanged(bool NotSaved)
        {
            // Set Header text for FormMain
            string unSaved = "";
            string newPro = "";
            CurrentFileIsChanged = NotSaved;
            if (myGlobalConfig.NewProject) newPro = " #";
            if (NotSaved) unSaved = " *" + sUnSavedMark;
            if (myGlobalConfig.UploadProjectFromController) Text = ThisFormHeadLine + " [" + myGlobalConfig.ProjectName + "]" + unSaved + newPro;
            else Text = ThisFormHeadLine + " [" + myGlobalConfig.SCC_file + "]" + unSaved + newPro;
            // The recent-files list is enabled only while there are no unsaved changes.
            EnableMru(!NotSaved);
        }

        #endregion

        #region Communication_Related

        /// <summary>
        /// Chooses the status image by key, adding the "USB" prefix for USB links, so "Comm"
        /// becomes "USBComm". It then shows or hides the controller items according to
        /// CommunicationIsOk.
        /// </summary>
        private void ShowComRelated(string ImgTag)
        {
            string imgType = ImgTag;
            if (ConnectionByUSB) imgType = "USB" + ImgTag;
            else imgType = ImgTag;
            TS_ComImg.Image = imageList1.Images[imgType];
            if (CommunicationIsOk)
            {
                main_WorkInfo.Text = controllerConnectedMacAddress;
                TS_ProgressBar.Visible = false;

                TS_CTRL_Time.Visible = TS_IpPort.Visible = ControllerNameText.Visible = main_WorkInfo.Visible = mTools_Controller.Enabled = true;
                if (myGlobalConfig.GSMmodem) modemSignalStatusTooltip.Visible = true;
                // Reading from the controller is offered only when the current project was not
                // itself read from the controller.
                mFileReadController.Enabled = ts_Upload.Enabled = !myGlobalConfig.UploadProjectFromController;
                // PreventDownLoad is set from the firmware revision check in
                // CommWorker_ProgressChanged. When it is set, writing to the controller is blocked
                // and the error indicator is shown.
                if (PreventDownLoad)
                {
                    ts_Download.Enabled = mFileWriteController.Enabled = false;
                    ts_Error.Visible = true;
                }
                else
                {
                    // Even with a good link, writing is allowed only for a named project that is
                    // not new.
                    if (myGlobalConfig.NewProject || myGlobalConfig.ProjectName == null)
                    {
                        ts_Download.Enabled = false;
                        mFileWriteController.Enabled = false;
                    }
                    else
                    {
                        ts_Download.Enabled = true;
                        mFileWriteController.Enabled = true;
                    }
                    ts_Error.Visible = false;
                }
            }
            else
            {
                TS_ProgressBar.Visible = false;
                // With no link, every controller-related item is hidden or disabled, and the
                // controller time text is cleared.
                TS_CTRL_Time.Visible = TS_IpPort.Visible = mTools_Controller.Enabled = ControllerNameText.Visible = main_WorkInfo.Visible = ts_Download.Enabled = mFileWriteController.Enabled = false;
                mFileReadController.Enabled = ts_Upload.Enabled = false;
                ts_Error.Visible = false;
                TS_CTRL_Time.Text = "";
                modemSignalStatusTooltip.Visible = false;
            }
        }

        #endregion

        #region SetupForms_after_ProjectLoad

        /// <summary>
        /// Order matters here. Select_Main_UserControl("") resets the editors to default geometry,
        /// Edit_Modules selects the modules view, and Resize_Main_UserControls then sets MainWidth.
        /// Resize_FxControls comes last because it reads UC_Modules.Location to place the function
        /// editors.
        /// </summary>
        private void SetupFormsAfterLoad()
        {
            MarkFileChanged(false);
            Select_Main_UserControl("");
            Select_FxControl("");
            UC_signals.RefreshCbos();
            Edit_Modules();
            Enable_Menus_Buttons(true);

            if (myGlobalConfig.AutoAdressing)
                main_WorkInfo.Text = s_AutoAddressing;
            else
                main_WorkInfo.Text = s_ManualAddressing;

            Resize_Main_UserControls(FormHeight, MainWidth);
            Resize_FxControls();
        }

        private void SetupFormsNoProject()
        {
            Enable_Menus_Buttons(false);
            EnableSMS_Buttons_Menus(false);
        }

        #endregion

        #region Timer_refresh

        /// <summary>
        /// Refreshes the clock on each tick and handles work flagged by CommWorker_ProgressChanged.
        /// </summary>
        private void timer_refresh_Tick(object sender, EventArgs e)
        {
            DateTime ct = DateTime.Now;
            main_Time_Date.Text = ct.ToShortDateString() + " " + ct.ToShortTimeString();

            if (MultipleControllersFound)
            {
                // The flag is cleared and the timer stopped while the modal controller picker is
                // open, so that ticks arriving during its message loop do not open it again.
                // Cancel marks the link stopped.
                timer_refresh.Enabled = false;
                MultipleControllersFound = false;
                if (ComSelect.showme(s_SelectController, s_Connect, s_Cancel, s_Refresh, s_ControllersFound, s_IpaddressLabel, s_ControllerNameLabel) == DialogResult.Cancel)
                {
                    TS_CommStatus.Text = main_ComStopped;
                    CommunicationIsOk = false;
                    ShowComRelated("CommStop");
                }
                timer_refresh.Enabled = true;
            }
            // tik is reset by the progress handler: to 0 after aborts, restarts and failed
            // transfers, and to 4 after a finished transfer. When HideProgresbarOntik is set, the
            // bar hides once tik exceeds 8, that is 9 ticks after a reset to 0 or 5 after a reset
            // to 4. ProgrsTxt also uses tik for its dot animation.
            tik++;
            if (HideProgresbarOntik)
            {
                if (tik > 8)
                {
                    TS_ProgressBar.Visible = false;
                    HideProgresbarOntik = false;
                    this.Cursor = Cursors.Default;
                    mFileReadController.Enabled = CommunicationIsOk;
                    ts_Upload.Enabled = CommunicationIsOk;
                }
            }
        }

        #endregion

        #region Handle_Events

        public delegate void CommStatus(object sender, ComIrqInfo IrqReason);

        /// <summary>
        /// The event is static, so subscribers attach to the class, not to one form. ComStatusEvent
        /// raises it only when at least one handler is attached.
        /// </summary>
        public static event CommStatus ComReply;
        public void ComStatusEvent(object a, ComIrqInfo IrqReason)
        {
            if (ComReply != null) ComReply(a, IrqReason);
        }
        /// <summary>
        /// Wraps a status number and a text payload in ComIrqInfo and raises ComReply with this
        /// form as sender.
        /// </summary>
        public void ComRaiseEvent(int EventNo, string FileName)
        {
            ComIrqInfo CommEvent = new ComIrqInfo(EventNo, FileName);
            ComStatusEvent(this, CommEvent);
        }

        #endregion

        #region CommWorker

        /// <summary>
        /// Runs on the worker thread. The argument must be a boxed int, or the cast throws. The
        /// CommWorker field is passed so MyComm.DoWork can report progress through it. Cancellation
        /// is recorded only after DoWork returns.
        /// </summary>
        private void CommWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            int cmd = (int)e.Argument;
            e.Result = MyComm.DoWork(cmd, CommWorker, e); ;

            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs whenever the worker finishes, whether it completed, was cancelled or failed. In
        /// each case it shows the communication warning and switches the status strip to the
        /// stopped state.
        /// </summary>
        private void CommWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MessageBox.Show(s_WarnComm);
            CommunicationIsOk = false;
            ShowComRelated("CommStop");
        }

        /// <summary>
        /// Uses the low two bits of i to pick a four-character dot pattern, so the status text
        /// keeps its width. For example, tik 6 gives 6 &amp; 3 = 2, which is "... ", and a
        /// remainder of 3 falls through to blanks.
        /// </summary>
        private string ProgrsTxt(int i)
        {
            switch ((i & 3))
            {
                case 0: return ".   ";
                case 1: return "..  ";
                case 2: return "... ";
            }
            return "    ";
        }

        /// <summary>
        /// Runs on the UI thread and does nothing while cancellation is pending. Values above 190
        /// are ComStatus codes with a string payload in UserState. Each code is re-raised through
        /// ComRaiseEvent before the local handling. Lower values only move the progress bar, and
        /// only when the payload is "Showpbar".
        /// </summary>
        private void CommWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!this.CommWorker.CancellationPending)
            {
                if (e.ProgressPercentage > 190)
                {
                    Communication.ComStatus Irqvalue = (Communication.ComStatus)e.ProgressPercentage;
                    ComRaiseEvent((int)Irqvalue, (string)e.UserState);
                    string Value, Value1, Value2;
                    bool ReDraw;
                    string UserState;
                    double Fp, Rq;

                    switch (Irqvalue)
                    {
                        // These codes need no local handling and reach only ComReply subscribers.
                        case ZendeZo.Communication.ComStatus.Info_MgStatus:
                        case ZendeZo.Communication.ComStatus.Info_BootVersion:
                        case ZendeZo.Communication.ComStatus.Get_DigitalIO_Ok:
                        case ZendeZo.Communication.ComStatus.Get_AnaLink_Ok:
                        case ZendeZo.Communication.ComStatus.Get_FunctionList_Ok:
                            break;
                        // Shows the picked controller's name and the endpoint address without its
                        // port suffix. The link is still not counted as ok.
                        case ZendeZo.Communication.ComStatus.Connecting_IpEndpointFound:
                            Value = ComSelect.controllerName;
                            string[] Parts = ComSelect.controllerName.Split(':');
                            ControllerNameText.Text = Value;
                            Value = ((string)e.UserState).Replace(":48006", "");
                            TS_IpPort.Text = TS_IpPortText = "Ip: " + Value;
                            CommunicationIsOk = false;
                            ShowComRelated("Connect");
                            TS_CommStatus.Text = main_CommEstabish + ProgrsTxt(tik);
                            break;
                        case ZendeZo.Communication.ComStatus.Connected_Tcp:
                            TS_CommStatus.Text = main_CommEstabish + ProgrsTxt(tik);
                            CommunicationIsOk = false;
                            ShowComRelated("Connect");
                            break;
                        // ConnectionByUSB makes ShowComRelated pick the USB-prefixed images from
                        // here on.
                        case ZendeZo.Communication.ComStatus.Connecting_Usb:
                            ConnectionByUSB = true;
                            CommunicationIsOk = false;
                            ShowComRelated("Connect");
                            TS_CommStatus.Text = main_CommEstabish + ProgrsTxt(tik);
                            break;
                        case ZendeZo.Communication.ComStatus.Connected_TcpUsb:
                            TS_IpPort.Text = TS_IpPortText = (string)e.UserState;
                            TS_CommStatus.Text = main_CommEstabish + ProgrsTxt(tik);
                            CommunicationIsOk = false;
                            ConnectionByUSB = true;
                            ShowComRelated("Comm");
                            break;
                        // Shows the ok text, yet CommunicationIsOk stays false. It becomes true
                        // only when the date/time or firmware revision info arrives.
                        case ZendeZo.Communication.ComStatus.Connected_DirectUsb:
                            ConnectionByUSB = true;
                            TS_IpPort.Text = TS_IpPortText = (string)e.UserState;
                            TS_CommStatus.Text = main_CommOk + ProgrsTxt(tik);
                            CommunicationIsOk = false;
                            ShowComRelated("Comm");
                            break;

                        // Only sets the flag; timer_refresh_Tick shows the picker, so the modal
                        // dialog never opens inside this progress callback.
                        case ZendeZo.Communication.ComStatus.Connecting_MultipleIpEndPoints:
                            MultipleControllersFound = true;
                            break;
                        // Restarting and aborting run the same steps, except for the image and
                        // text. Both announce the restored link, log the payload, start the
                        // progress bar hiding with tik 0, and tell subscribers that live data is
                        // off.
                        case ZendeZo.Communication.ComStatus.Comm_Restarting:
                            CommunicationIsOk = false;
                            ConnectionByUSB = false;
                            ShowComRelated("NoComm");
                            TS_CommStatus.Text = main_NoComm + ProgrsTxt(tik);
                            ComRaiseEvent((int)ZendeZo.Communication.ComStatus.Connected_TcpUsb_Restored, (string)e.UserState);
                            ShowCommStatus((string)e.UserState);
                            tik = 0;
                            HideProgresbarOntik = true;
                            _cDisp.DispatchCustomMessage(Common.CustomDispatchedMessage.GetButtonLiveDataStateChanged(false));
                            ComRaiseEvent((int)ZendeZo.Communication.ComStatus.Info_LiveDataCanBeStarted, false.ToString());
                            break;
                        case ZendeZo.Communication.ComStatus.Connected_Abort:
                            CommunicationIsOk = false;
                            ConnectionByUSB = false;
                            ShowComRelated("CommStop");
                            TS_CommStatus.Text = main_ComStopped + ProgrsTxt(tik);
                            ComRaiseEvent((int)ZendeZo.Communication.ComStatus.Connected_TcpUsb_Restored, (string)e.UserState);
                            ShowCommStatus((string)e.UserState);
                            tik = 0;
                            HideProgresbarOntik = true;
                            _cDisp.DispatchCustomMessage(Common.CustomDispatchedMessage.GetButtonLiveDataStateChanged(false));
                            ComRaiseEvent((int)ZendeZo.Communication.ComStatus.Info_LiveDataCanBeStarted, false.ToString());
                            break;

                        // The first date/time report is what marks the link as ok. Modem signal
                        // levels 0 to 4 map to icons, and any other value keeps the previous icon.
                        case ZendeZo.Communication.ComStatus.Info_DateTime:
                            TS_CTRL_Time.Text = "CTRL Time: " + (string)e.UserState;
                            ComRaiseEvent((int)ZendeZo.Communication.ComStatus.Connected_Tcp_DateTime, (string)e.UserState);
                            modemSignalStatusTooltip.Visible = myGlobalConfig.GSMmodem;
                            if (myGlobalConfig.GSMmodem)
                            {
                                switch (modemSignalPower)
                                {
                                    case 0:
                                    case 1:
                                        modemSignalStatusTooltip.Image = Resources.segnale_none1;
                                        modemSignalStatusTooltip.ToolTipText = LanguageHolder.GetText("GsmSignalNone", "No GSM Signal");
                                        break;
                                    case 2:
                                        modemSignalStatusTooltip.Image = Resources.segnale_low1;
                                        modemSignalStatusTooltip.ToolTipText = LanguageHolder.GetText("GsmSignalLow", "GSM Signal Low");
                                        break;
                                    case 3:
                                        modemSignalStatusTooltip.Image = Resources.segnale_good1;
                                        modemSignalStatusTooltip.ToolTipText = LanguageHolder.GetText("GsmSignalGood", "GSM Signal Good");
                                        break;
                                    case 4:
                                        modemSignalStatusTooltip.Image = Resources.segnale_max1;
                                        modemSignalStatusTooltip.ToolTipText = LanguageHolder.GetText("GsmSignalMax", "GSM Signal High");
                                        break;

                                }
                            }

                            CommunicationIsOk = true;
                            ShowComRelated("Comm");
                            TS_CommStatus.Text = main_CommOk;
                            // Restores the narrower, centred layout that ShowCommStatus widens for
                            // messages.
                            TS_CTRL_Time.TextAlign = ContentAlignment.MiddleCenter;
                            TS_CTRL_Time.Width = 180;
                            TS_IpPort.Width = 135;
                            break;
                        // Live data is enabled only when the controller's hash key string equals
                        // the project's HashKey.
                        case ZendeZo.Communication.ComStatus.Info_HashKey:
                            Value1 = (string)e.UserState;
                            Value2 = myGlobalConfig.HashKey;
                            ReDraw = (Value1 == Value2);
                            m_LiveData.Enabled = ReDraw;
                            _cDisp.DispatchCustomMessage(Common.CustomDispatchedMessage.GetButtonLiveDataStateChanged(ReDraw));
                            ComRaiseEvent((int)ZendeZo.Communication.ComStatus.Info_LiveDataCanBeStarted, ReDraw.ToString());
                            break;
                        // Removes the dots and compares the result as a number: "1.2.3" becomes
                        // 123, which is compared with RequiredFirmwareVerison. Text that fails to
                        // parse leaves writing allowed.
                        case ZendeZo.Communication.ComStatus.Info_FirmwareRevision:
                            UserState = (string)e.UserState;
                            UserState = UserState.Replace(".", "");
                            try
                            {
                                Fp = (Double)Convert.ToDecimal(UserState);
                                Rq = myGlobalConfig.RequiredFirmwareVerison;
                                PreventDownLoad = (Fp < Rq);
                            }
                            catch { PreventDownLoad = false; }
                            CommunicationIsOk = true;
                            ShowComRelated("Comm");
                            break;
                        case ZendeZo.Communication.ComStatus.Upload_ConfigSCC_Ok:
                            SccUpLoad_Ok((string)e.UserState);
                            break;
                        // Counts uploaded touch configuration files. When the count equals
                        // NoTouchCfgToUpLoad, the next touch file upload starts.
                        case ZendeZo.Communication.ComStatus.Upload_TouchFile_Ok:
                            ShowCommStatus((string)e.UserState);
                            TcfgUploaded++;
                            if (TcfgUploaded == NoTouchCfgToUpLoad) UpLoadTouchFiles();
                            break;
                        case ZendeZo.Communication.ComStatus.Upload_TouchImage_Ok:
                            ShowCommStatus((string)e.UserState);
                            break;
                        // Touch and configuration upload failures start the 9-tick progress bar
                        // hiding and call UpLoadFailed.
                        case ZendeZo.Communication.ComStatus.Upload_TouchFile_Failed:
                            tik = 0;
                            HideProgresbarOntik = true;
                            UpLoadFailed();
                            break;
                        case ZendeZo.Communication.ComStatus.Upload_ConfigSCC_Failed:
                            tik = 0;
                            HideProgresbarOntik = true;
                            UpLoadFailed();
                            break;
                        // Finished transfers set tik to 4, so the bar hides 5 ticks later.
                        case ZendeZo.Communication.ComStatus.Upload_ConfigDup_Ok:
                        case ZendeZo.Communication.ComStatus.Upload_EventLog_Ok:
                        case ZendeZo.Communication.ComStatus.Upload_DebugLog_Ok:
                        case ZendeZo.Communication.ComStatus.TransferDone:
                            tik = 4;
                            HideProgresbarOntik = true;
                            break;
                        // Sets tik to 4 and marks the project as not read from the controller.
                        // HideProgresbarOntik is not set here.
                        case ZendeZo.Communication.ComStatus.Upload_ConfigDup_Failed:
                        case ZendeZo.Communication.ComStatus.Upload_EventLog_Failed:
                        case ZendeZo.Communication.ComStatus.Upload_DebugLog_Failed:
                            tik = 4;
                            myGlobalConfig.UploadProjectFromController = false;
                            break;
                        // Any other code has its payload shown as a status message.
                        default:
                            Value = (string)e.UserState;
                            ShowCommStatus((string)e.UserState);
                            break;
                    }
                }
                else
                {
                    // Any progress value of 190 or less becomes the bar's Value, so it must lie
                    // within the bar's range.
                    if ((string)e.UserState == "Showpbar")
                    {
                        TS_ProgressBar.Visible = true;
                        TS_ProgressBar.Value = e.ProgressPercentage;
                        tik = 0;
                    }
                }
            }
        }
        #endregion

        #region Communication notification

        public void closePopUP_NOSignal()
        {
        }

        /// <summary>
        /// When debug logging is on, keeps a rolling log: each message is added, and the oldest is
        /// dropped once there are more than 45, so the list box shows at most 45 lines and is
        /// rebuilt on every call. The status strip then switches to a wide, left-aligned message
        /// with the IP field collapsed to zero width.
        /// </summary>
        public void ShowCommStatus(string InfoToAdd)
        {
            if (Program.EnableDebugLog)
            {
                ConnectStatus.Add(InfoToAdd);
                if (ConnectStatus.Count > 0)
                {
                    if (ConnectStatus.Count > 45) ConnectStatus.RemoveAt(0);
                    lb_Errors.Items.Clear();
                    lb_Errors.Visible = true;
                    foreach (string s in ConnectStatus)
                    {
                        lb_Errors.Items.Add(s);
                    }
                }
            }
            TS_CTRL_Time.TextAlign = ContentAlignment.MiddleLeft;
            TS_CTRL_Time.Width = 300;
            TS_IpPort.Width = 0;
            TS_CTRL_Time.Text = InfoToAdd;
        }
        #endregion

        /// <summary>
        /// Builds an HTML report of module address coding and opens it in a help window owned by
        /// this form. Modules with a negative ModuleId are skipped.
        /// </summary>
        private void View_Coding_List()
        {
            List<string> SortedLocations = SortLocations();
            string h = CreateHtmlUserInfo(LanguageHolder.GetText("mView_Coding", "Module address coding"));
            h = h + "<p><b>" + sNote1 + "</b></p>\r\n";
            h = h + "<HR WIDTH=\"100%\" SIZE=\"1\">\r\n";
            h = h + "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">\r\n";

            foreach (string s in SortedLocations)
            {
                foreach (ConfigLoader.ModuleLocation ml in myModules.UsedModules)
                {
                    if (ml.ModuleId >= 0)
                    {
                        // A module is listed under every sorted location matching its room,
                        // cabinet or subcabinet. It can therefore appear more than once.
                        if (ml.Room == s || ml.Cabinet == s || ml.SubCabinet == s)
                        {
                            h = h + ModuleInfo(ml);
                            List<ConfigLoader.DuplineSignal> DupSigs = mySignals.Get_ModuleSignals(ml.ModuleId);
                            // Signals are listed in IO order 1 to 8. Signals with other IO numbers
                            // are left out, and several signals on one IO are all listed.
                            for (int i = 1; i < 9; i++)
                            {
                                foreach (ConfigLoader.DuplineSignal DupSig in DupSigs)
                                {
                                    if (DupSig.ModuleData.IOnumber == i)
                                    {
                                        string bus = "IO " + DupSig.ModuleData.IOnumber.ToString() + ": " + DupSig.FxDup.ToBusChannel(DupSig.FxDup);
                                        h = h + AddTableCellData("", bus, DupSig.FxDup.SignalName, "");
                                    }
                                }
                            }
                            h = h + GetHTMLSeperators(4) + CrLf;
                        }
                    }
                }
            }
            h = h + "</table></body></html>\r\n";
            Form_Help DispDupHelp = new Form_Help(Form_Help.HelpNumber.ViewModuleCodingHelp, mView_Coding.Text, h);
            DispDupHelp.Show(this);
        }
    }
}
