/*
 * Runs the project setup pages of the setup dialog: a tree on the left lists pages, picking a node
 * shows the matching group box, and the loader methods fill the controls either from the project
 * configuration or from new-project defaults. SetFormForAction is the entry point. It raises
 * UpdateinProgress so the change handlers and the tree selection logic stay quiet while it
 * rebuilds the tree and loads values, then lowers it again. After that, user edits set
 * Project_Changed or ModBus_Changed, keep the Modbus bus ids distinct and show or hide the per-bus
 * controls. setFilterChanged turns the bus checkboxes and sync channel assignments into four
 * comma-separated filter strings and writes them back to the configuration.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using ProductDataLoader;

namespace ZendeZo
{
    public partial class System_Setup : System.Windows.Forms.Form
    {
        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (UpdateinProgress == false)
            {
                if (treeView1.SelectedNode != null)
                {
                    // Hides every group first so only the page of the selected node stays visible.
                    HideAllGroups();
                    Action = (ToDo)treeView1.SelectedNode.Tag;
                    switch (Action)
                    {
                        case ToDo.ProgramSetting:
                            G_ProgramProperties.Visible = true;
                            btnLoadOldSettings.Visible = true;
                            break;
                        case ToDo.ModuleTagSetup:
                            g_ModulesTags.Visible = true;
                            btnLoadOldSettings.Visible = true;
                            break;
                        case ToDo.SetUpComPorts:
                            G_ComSettings.Visible = true;
                            btnLoadOldSettings.Visible = false;
                            break;
                        case ToDo.EditUser:
                            Group_User.Visible = true;
                            btnLoadOldSettings.Visible = false;
                            break;
                        case ToDo.EditInstaller:
                            group_installer.Visible = true;
                            btnLoadOldSettings.Visible = true;
                            break;
                        // The Javascript host URL page only offers to load old settings for an
                        // existing project.
                        case ToDo.WebServerIPSetup:
                            if (StartForm.isNewProject)
                            {
                                btnLoadOldSettings.Visible = false;
                            }
                            else
                            {
                                btnLoadOldSettings.Visible = true;
                            }
                            WebServerIPForm.Visible = true;
                            // Runs the validation handler once with empty arguments so the page's
                            // fields are checked as soon as it appears, not only after the first
                            // edit.
                            textBox_ValidateData("", null);
                            break;
                        case ToDo.FTPServerSetup:
                            // A new project with no key yet gets the same default key that
                            // SetForm_ProjectSetup writes when the stored key is empty.
                            if (StartForm.isNewProject && FTPServerKey.Text == "")
                            {
                                FTPServerKey.Text = "zendezo";
                            }
                            G_FTPServer.Visible = true;
                            btnLoadOldSettings.Visible = false;
                            break;
                        case ToDo.WebServerSetup:
                            
                            G_WebServer.Visible = true;
                            btnLoadOldSettings.Visible = false;
                            break;
                        case ToDo.FilterSetup:
                            G_FilterSettings.Visible = true;
                            btnLoadOldSettings.Visible = false;
                            break;
                        // Both the new-project node and the modify node open the same project
                        // settings group.
                        case ToDo.SetupNewProjectGlobals:
                        case ToDo.Modify_GroupProject:                            
                            g_ProjectSettings.Visible = true;
                            
                            btnLoadOldSettings.Visible = false;
                            break;
                        case ToDo.ControllerTimeFirmware:
                            G_ControllerTools.Visible = true;
                            btnLoadOldSettings.Visible = false;
                            break;
                        // Only the button state changes here; this case makes no group visible, so
                        // the page area stays empty after HideAllGroups.
                        case ToDo.ControllerLog:
                            btnLoadOldSettings.Visible = false;
                            break;
                        case ToDo.Modify_GroupRoomLocations:
                            G_RoomLocations.Visible = true;
                            btnLoadOldSettings.Visible = true;
                            break;
                        case ToDo.SetupTouch:
                            G_touch.Visible = true;
                            btnLoadOldSettings.Visible = false;
                            break;
                    }
                }
            }
            // This runs even when UpdateinProgress is true or no node is selected. For a new
            // project, the load-old-settings button is always hidden and projectOpen is cleared,
            // whatever the switch chose.
            if (StartForm.isNewProject)
            {
                btnLoadOldSettings.Visible = false;
                projectOpen = false;
            }
            else
            {
                // This covers the selection made by SetFormForAction while UpdateinProgress is
                // true. For an existing project, the button comes back even though the page switch
                // above was skipped.
                if (UpdateinProgress == true)
                {
                    btnLoadOldSettings.Visible = true;
                }
            }
        }

        /// <summary>
        /// Prepares the dialog for the current Action. UpdateinProgress stays true from the start
        /// until the end, so every control assignment made by the helpers fires its Changed handler
        /// without setting a changed flag. Layout is suspended for the same span so the many
        /// visibility changes are applied once.
        /// </summary>
        private void SetFormForAction()
        {
            UpdateinProgress = true;
            this.SuspendLayout();
            HideAllGroups();
            // Clears the global-change flag before loading so that loading alone never counts as a
            // change.
            GlobalSettingsChanged = false;
            button_Cancel.Visible = true;
            this.Cursor = Cursors.Default;
            switch (Action)
            {
                #region case SetupNewProjectGlobals
                // A new project starts with its project, Modbus and touch flags set, so its
                // defaults count as pending changes even though the user has not edited anything.
                case ToDo.SetupNewProjectGlobals:

                    Project_Changed = true;
                    ModBus_Changed = true;
                    Touch_Changed = true;
                    myGlobalConfig.NewProject = true;
                    // The flags are set before the defaults are applied. The handlers cannot undo
                    // them because UpdateinProgress is true.
                    SetFormDefault_ProjectSetup(true);

                    break;
                #endregion
                #region case Modify_GroupProject
                case ToDo.Modify_GroupProject:

                    // The controls are loaded read-only for addressing (MayEdit false), then every
                    // flag is cleared so the page starts unmodified.
                    SetForm_ProjectSetup(false);
                    Project_Changed = false;
                    Touch_Changed = false;
                    ModBus_Changed = false;
                    UserInfoChanged = false;
                    break;
                #endregion
                #region case EditUser
                case ToDo.EditUser:

                    // The argument picks the program settings variant: 1 for user, 2 for
                    // installer, 0 for general program settings.
                    SetForm_ProgramSetup(1);
                    ProgramsettingChanged = false;
                    InstallerInfoChanged = false;
                    UserInfoChanged = false;
                    Touch_Changed = false;
                    Group_User.Visible = true;
                    break;
                #endregion
                #region case EditInstaller
                case ToDo.EditInstaller:

                    SetForm_ProgramSetup(2);
                    // Colours four labels of the installer page red.
                    L_Iname.ForeColor = Color.Red;
                    L_Iphone.ForeColor = Color.Red;
                    label7.ForeColor = Color.Red;
                    label6.ForeColor = Color.Red;
                    ProgramsettingChanged = false;
                    InstallerInfoChanged = false;
                    UserInfoChanged = false;
                    group_installer.Visible = true;
                    break;
                #endregion
                #region case ProgramSetting
                case ToDo.ProgramSetting:

                    SetForm_ProgramSetup(0);
                    ProgramsettingChanged = false;
                    InstallerInfoChanged = false;
                    UserInfoChanged = false;
                    G_ProgramProperties.Visible = true;
                    break;
                #endregion                    
                #region case ControllerTimeFirmware
                // The controller tools page replaces the whole tree with a single node, and Cancel
                // is hidden.
                case ToDo.ControllerTimeFirmware:
     
                    // Time and date controls start at the PC's current local time. For example, at
                    // 14:07 the hour box shows 14 and the minute box shows 7.
                    DateTime t = System.DateTime.Now;
                    chk_TimeSet.Visible = false;
                    chk_ManualTimeSet.Visible = false;
                    HourDataTime.Value = t.Hour;
                    MinuteDataTime.Value = t.Minute;
                    dateTimePicker1.Value = t;
                    chk_TimeSet.Visible = false;
                    chk_Fw.Visible = false;
                    chk_Boot.Visible = false;
                    // G_ControllerTools is shown directly because the AfterSelect call triggered
                    // by selecting the node below skips its switch while UpdateinProgress is true.
                    G_ControllerTools.Visible = true;
                    // Program buttons start disabled and the matching load buttons start enabled,
                    // so programming is only offered once a file step has run. Saving the log is
                    // likewise only offered after a log is fetched.
                    btn_SetTime.Enabled = true;
                    btn_Firmware.Enabled = true;
                    btn_ProgFw.Enabled = false;
                    btn_BootLoader.Enabled = true;
                    btn_ProgBoot.Enabled = false;
                    btn_GetLog.Enabled = true;
                    btn_GetCfg.Enabled = true;
                    btn_SaveLogAs.Enabled = false;
                    button_Cancel.Visible = false;
                    label_BootVersion.Text = "";
                    label_Time.Text = "";
                    label_BootVersion.Text = sBootVersion;
                    Label_FwVersion.Text = sFwVersion;
                    this.Text = G_ControllerTools.Text;

                    treeView1.Nodes.Clear();

                    TreeNode tnSetup = new TreeNode();

                    tnSetup.Tag = ToDo.ControllerTimeFirmware;
                    tnSetup.Text = sBasicSetting;

                    treeView1.Nodes.Add(tnSetup);
                    G_ControllerTools.Visible = true;

                    // Selecting the node raises AfterSelect right away, still inside the update
                    // window.
                    treeView1.SelectedNode = tnSetup;

                    break;
                #endregion
            }
            this.ResumeLayout();
            // Change handlers react to user edits again from here on.
            UpdateinProgress = false;
        }

        /// <summary>
        /// Rebuilds the tree for an existing project and copies every project setting from
        /// myGlobalConfig into the page controls. MayEdit controls whether the addressing mode
        /// radio buttons and, in most cases, the manual addressing panel can be used.
        /// </summary>
        private void SetForm_ProjectSetup(bool MayEdit)
        {
            treeView1.Nodes.Clear();

            // When the configuration records the tool version it came from, the title shows it
            // after the group title. Otherwise only the group title is shown.
            if (myGlobalConfig.ConfigFromVersion != "")
            {
                this.Text = g_ProjectSettings.Text + "  " + sToolVersion + ":  " + myGlobalConfig.ConfigFromVersion;
            }
            else
            {
                this.Text = g_ProjectSettings.Text;
            }
            //Group - Project Definition
            TreeNode tnSetup = new TreeNode();

            // Seven nodes are added in order: project, user, communication, touch, web server, FTP
            // server and filter. Their Tags drive the switch in treeView1_AfterSelect.
            tnSetup.Tag = ToDo.Modify_GroupProject;
            tnSetup.Text = g_ProjectSettings.Text;

            treeView1.Nodes.Add(tnSetup);

            // Group - User Information
            TreeNode tnUser = new TreeNode();

            tnUser.Tag = ToDo.EditUser;
            tnUser.Text = s_GroupBoxUser;
            treeView1.Nodes.Add(tnUser);

            // Group - Comunnication channels
            TreeNode tnComunication = new TreeNode();

            tnComunication.Tag = ToDo.SetUpComPorts;
            tnComunication.Text = G_ComSettings.Text;
            treeView1.Nodes.Add(tnComunication);

            // Group - Touch Panel
            TreeNode tnTouch = new TreeNode();

            tnTouch.Tag = ToDo.SetupTouch;
            tnTouch.Text = G_touch.Text;
            treeView1.Nodes.Add(tnTouch);


            // Group - Webserver Setting 
            TreeNode tnWebserver = new TreeNode();

            tnWebserver.Tag = ToDo.WebServerSetup;
            tnWebserver.Text = G_WebServer.Text;
            treeView1.Nodes.Add(tnWebserver);

            // Group - FTP Server Setting
            TreeNode tnFTPserver = new TreeNode();
            tnFTPserver.Tag = ToDo.FTPServerSetup;
            tnFTPserver.Text = G_FTPServer.Text;
            treeView1.Nodes.Add(tnFTPserver);



            TreeNode tnFilter = new TreeNode();
            tnFilter.Tag = ToDo.FilterSetup;
            tnFilter.Text = G_FilterSettings.Text;
            treeView1.Nodes.Add(tnFilter);


            treeView1.ExpandAll();
            treeView1.Select();
            this.Invalidate();

            Rb_AdrModeAuto.Enabled = MayEdit;
            Rb_AdrModeManuel.Enabled = MayEdit;
            chk_DayLightSave.Checked = myGlobalConfig.DayLightSave;
            chk_GSM.Checked = myGlobalConfig.GSMmodem;
            // The stored number of extra bus modules is used directly as the combo index, so 0 to
            // 3 must map one-to-one onto the combo's items.
            cbo_NoExtBus.SelectedIndex = myGlobalConfig.NoBusModules;
            chk_AutoAdressModules.Visible = myGlobalConfig.AutoAdressing;

            if (myGlobalConfig.UpdateInternetDateTime)
            {
                checkBoxInternetDateSync.Checked = true;
                comboBoxSelectCountryInternet.Visible = true;
                // The stored value is an offset stored 12 below the combo index. For example, -12
                // selects index 0 and 0 selects index 12; the else branch further down pairs index
                // 0 with -12 the same way.
                comboBoxSelectCountryInternet.SelectedIndex = myGlobalConfig.InternetSyncDateTime + 12;
            }
            else
            {
                checkBoxInternetDateSync.Checked = false;
                comboBoxSelectCountryInternet.Visible = false;
            }
            chk_AutoAdressAll.Visible = myGlobalConfig.AutoAdressing;
            LokalNewProject = myGlobalConfig.NewProject;
            if (myGlobalConfig.AutoAdressing == true)
            {
                Rb_AdrModeAuto.Checked = true;
                p_ManuelAdressing.Visible = false;
            }
            else
            {
                // In manual mode, MayEdit decides whether the panel is enabled. When it is false,
                // the check below may still turn the panel on.
                Rb_AdrModeManuel.Checked = true;
                p_ManuelAdressing.Visible = true;
                p_ManuelAdressing.Enabled = MayEdit;
                // If any one of the eight sync assignments is 0 or more, the panel stays locked
                // when MayEdit is false.
                if (MayEdit == false) // enabled directly from installation
                {
                    // Enable if all values are NONE (assume first Open from Upgrade_1_0)
                    if ((myGlobalConfig.LightSynch0 < 0) &&
                        (myGlobalConfig.LightSynch1 < 0) &&
                        (myGlobalConfig.LightSynch2 < 0) &&
                        (myGlobalConfig.LightSynch3 < 0) &&

                        (myGlobalConfig.DataLinkSynch0 < 0) &&
                        (myGlobalConfig.DataLinkSynch1 < 0) &&
                        (myGlobalConfig.DataLinkSynch2 < 0) &&
                        (myGlobalConfig.DataLinkSynch3 < 0))
                    {
                        p_ManuelAdressing.Enabled = true;
                    }
                    else
                    {
                        p_ManuelAdressing.Enabled = false;
                    }
                }
            }

            chk_AutoAdressModules.Checked = myGlobalConfig.AutoAdressModules;
            chk_AutoAdressAll.Checked = myGlobalConfig.AutoAdressAll;
            T_ProjectDescription.Text = myGlobalConfig.Description;
            int NoBusChannels = myGlobalConfig.NoChannels;
            // Maps the channel count onto the combo index: 16→0, 32→1, 48→2, 64→3, 80→4, 96→5,
            // 128→6. Any other count leaves the current selection unchanged.
            if (NoBusChannels == 16)
                cbo_NoBusIo.SelectedIndex = 0;
            if (NoBusChannels == 32)
                cbo_NoBusIo.SelectedIndex = 1;
            if (NoBusChannels == 48)
                cbo_NoBusIo.SelectedIndex = 2;
            if (NoBusChannels == 64)
                cbo_NoBusIo.SelectedIndex = 3;
            if (NoBusChannels == 80)
                cbo_NoBusIo.SelectedIndex = 4;
            if (NoBusChannels == 96)
                cbo_NoBusIo.SelectedIndex = 5;
            if (NoBusChannels == 128)
                cbo_NoBusIo.SelectedIndex = 6;

            // These run only after both count combos have been filled from the config, so they
            // work from the loaded values rather than from leftovers.
            setDLCombosNoBusses();
            setDLCombosNoChannels();
            EnableDLCombos();
            EnableIdNumberForTheChosenBusses(myGlobalConfig.NoBusModules);

            num_ModbusId0.Value = myGlobalConfig.ModBusId;
            // Seeds the previous-value field used by num_ModbusId0_ValueChanged to decide which
            // direction to step when the id collides.
            pModbusId0 = myGlobalConfig.ModBusId;
            num_ModbusId1.Value = myGlobalConfig.ModBusId1;
            num_ModbusId2.Value = myGlobalConfig.ModBusId2;
            num_ModbusId3.Value = myGlobalConfig.ModBusId3;

            // The chained assignment gives the checkbox and the enabled state of its settings
            // group the same stored value.
            chk_TPCEnable.Checked = G_IpSettings.Enabled = myGlobalConfig.TcpModbus;
            chk_232Enable.Checked = G_RS232setting.Enabled = myGlobalConfig.M_232Modbus;
            num_TimeOut.Value = (myGlobalConfig.ComTimeOut);
            chk_EraseOnTimeout.Checked = (myGlobalConfig.ClearDataOnTimeout);
            cbo_Baudrate.Text = myGlobalConfig.BaudRate.ToString();
           
            Chk_StoreOnSd.Checked = myGlobalConfig.SaveTouchOnSd;
            
            txt_IpPortNo.Text = myGlobalConfig.IpPortNumber.ToString();
            txt_TouchIpStart.Text = myGlobalConfig.TouchStartPort.ToString();

            StringCollection sUserInf = myGlobalConfig.sUserInformation;
            // The user details are stored as a string collection and are turned into a structured
            // record before being copied into the text boxes.
            CurrentInf.UserInfo = CurrentInf.UserInfo.Convert(sUserInf);
            textBox_Name.Text = CurrentInf.UserInfo.Name;
            textBox_address.Text = CurrentInf.UserInfo.Address;
            textBox_Postal.Text = CurrentInf.UserInfo.Postal;
            textBox_City.Text = CurrentInf.UserInfo.City;
            textBox_Country.Text = CurrentInf.UserInfo.Country;
            textBox_Phone.Text = CurrentInf.UserInfo.Phone;
            textBox_eMail.Text = CurrentInf.UserInfo.eMail;
            textBox_WWW.Text = CurrentInf.UserInfo.WebPage;
            textBox_Contact.Text = CurrentInf.UserInfo.ContactPerson;
            textBox_Order.Text = CurrentInf.UserInfo.OrderInfo;

            g_ProjectSettings.Visible = true;
            
  

            // Installer details come from the application's user settings, not from the project
            // configuration, so they are the same for every project.
            StringCollection sInstall = ZendeZo.Properties.Settings.Default.ls_InstallerInfo;
            CurrentInf.Installer = CurrentInf.Installer.Convert(sInstall);

            if (!StartForm.isNewProject)
            {
                HeadFrame.Visible = false;
            }
            else
            {
                HeadFrame.Visible = true;
            }


            //Webserver config

            textBox_password.Text = myGlobalConfig.WebServerPassword;
            textBox_username.Text = myGlobalConfig.WebServerUsername;
            textBoxWebStyle.Text = myGlobalConfig.WebStyle;
            FTPServerKey.Text = myGlobalConfig.FTPServerKey;

            // This repeats the internet time mapping above. In the disabled case it also writes
            // -12 back into myGlobalConfig, so loading changes the configuration object itself.
            if (myGlobalConfig.UpdateInternetDateTime)
            {
                checkBoxInternetDateSync.Checked = myGlobalConfig.UpdateInternetDateTime;
                comboBoxSelectCountryInternet.SelectedIndex = myGlobalConfig.InternetSyncDateTime + 12;
            }
            else
            {
                checkBoxInternetDateSync.Checked = false;
                comboBoxSelectCountryInternet.SelectedIndex = 0; // nO international dt
                myGlobalConfig.InternetSyncDateTime = -12;// nO international dt
            }

            // The admin defaults are only filled in when both the username and the password are
            // empty. One empty field on its own stays empty.
            if (textBox_password.Text.Equals("") && textBox_username.Text.Equals(""))
            {
                textBox_password.Text = "admin";
                textBox_username.Text = "admin";
            }
            if (FTPServerKey.Text.Equals(""))
            {
                FTPServerKey.Text = "zendezo";
            }
            comboBoxWsLanguage.Items.Clear();
            // The full language names fill the combo. The short codes array is assumed to be in
            // the same order, so the index of the matching short code selects the right name.
            supportedLanguagesWs = webServerLanguages;
            
            setFilterSettings(myGlobalConfig.NoChannels, myGlobalConfig.NoBusModules);
            // If no short code matches the stored language, index 0 stays selected. If several
            // match, the last match wins.
            int i = 0;
            if (supportedLanguagesWs != null && supportedLanguagesWs.Length > 0)
            {
                comboBoxWsLanguage.Items.AddRange(webServerLanguages);
                // select correct language
                for (int ii = 0; ii < webServerLanguagesShort.Length; ii++)
                {
                    if (webServerLanguagesShort[ii] == myGlobalConfig.WebServerLanguage)
                    {
                        i = ii;
                    }
                }
                comboBoxWsLanguage.SelectedIndex = i;
            }
            else
            {
                label_LanguageIssues.Text = "Language file could not be found, using default text marked by leading !!. To fix this problem, try to re-install program";
            }

            // webserver functions - controled by Enable checkboxes in "Functions" pane
            ConfigLoader.FunctionConfig fxConfig = ConfigLoader.FunctionConfig.GetInstance();
            chkList_Functions.Items.Clear();
            string displayValue = "";

            // Lists the web server functions as checkable items, skipping the eight types named
            // below and any type containing "Synch".
            for (int idx = 0; idx <= fxConfig.ListOfFuntions.Count - 1; idx++)
            {
                string fType = fxConfig.ListOfFuntions[idx].FxType.ToString();
                if (!fType.Equals("Fx_ConstLight") && !fType.Equals("Fx_ThermoStat") && !fType.Equals("Fx_Watch")
                    && !fType.Equals("Fx_Window") && !fType.Equals("Fx_Calendar") && !fType.Equals("Fx_Monostable")
                    && !fType.Equals("Fx_MultiGate") && !fType.Equals("Fx_Toggle"))
                {
                    string uid = fxConfig.ListOfFuntions[idx].FunctionId.ToString();
                    if (!fType.Contains("Synch"))
                    {
                        // displayValue keeps the previous function's name when the type contains
                        // "Synch", but such entries are filtered out before being added.
                        displayValue = fxConfig.ListOfFuntions[idx].FunctionName;
                    }
                    bool chk = false;
                    if (myGlobalConfig.WebServerFunctions != null)
                    {
                        // WebServerFunctions is a comma-separated list of function ids, and an
                        // item is checked on an exact match. For example, "3,12" checks ids 3 and
                        // 12 but not 1.
                        String[] funcs = myGlobalConfig.WebServerFunctions.Split(',');
                        for (int j = 0; j < funcs.Length; j++)
                        {
                            if (uid.Equals(funcs[j]))
                            {
                                chk = true;
                            }
                        }
                    }

                    // do not show settings group function - synchronize network
                    if (displayValue != "" && !fType.Contains("Synch"))
                    {
                        chkList_Functions.Items.Add(displayValue, chk);
                    }
                }
            }
        }

        /// <summary>
        /// Loads new-project defaults into the page controls; nothing is read from the project
        /// configuration. The tree gets six nodes. Compared with SetForm_ProjectSetup, the web
        /// server node is replaced by the host URL node and there is no filter node.
        /// </summary>
        private void SetFormDefault_ProjectSetup(bool MayEdit)
        {
            treeView1.Nodes.Clear();

            if (myGlobalConfig.ConfigFromVersion != "")
            {
                // Unlike SetForm_ProjectSetup, no ": " separator is placed between the version
                // label and the version here.
                this.Text = g_ProjectSettings.Text + "  " + sToolVersion + myGlobalConfig.ConfigFromVersion;
            }
            else
            {
                this.Text = g_ProjectSettings.Text;
            }
            //Group - Project Definition
            TreeNode tnSetup = new TreeNode();

            tnSetup.Tag = ToDo.Modify_GroupProject;
            tnSetup.Text = g_ProjectSettings.Text;

            treeView1.Nodes.Add(tnSetup);

            // Group - User Information
            TreeNode tnUser = new TreeNode();

            tnUser.Tag = ToDo.EditUser;
            tnUser.Text = s_GroupBoxUser;
            treeView1.Nodes.Add(tnUser);

            // Group - Comunnication channels
            TreeNode tnComunication = new TreeNode();

            tnComunication.Tag = ToDo.SetUpComPorts;
            tnComunication.Text = G_ComSettings.Text;
            treeView1.Nodes.Add(tnComunication);

            // Group - Touch Panel
            TreeNode tnTouch = new TreeNode();

            tnTouch.Tag = ToDo.SetupTouch;
            tnTouch.Text = G_touch.Text;
            treeView1.Nodes.Add(tnTouch);

            // Group - Javascript Host URL
            TreeNode tnWebserverHostUrl = new TreeNode();
            tnWebserverHostUrl.Tag = ToDo.WebServerIPSetup;
            tnWebserverHostUrl.Text = WebServerIPForm.Text;
            treeView1.Nodes.Add(tnWebserverHostUrl);

            // Group - FTP Server Setting
            TreeNode tnFTPserver = new TreeNode();
            tnFTPserver.Tag = ToDo.FTPServerSetup;
            tnFTPserver.Text = G_FTPServer.Text;
            treeView1.Nodes.Add(tnFTPserver);


            treeView1.ExpandAll();
            treeView1.Select();
            this.Invalidate();

            Rb_AdrModeAuto.Enabled = true;
            Rb_AdrModeManuel.Enabled = true;
            Rb_AdrModeAuto.Checked = true;
            checkBoxInternetDateSync.Checked = false;
            comboBoxSelectCountryInternet.Visible = false;


            chk_DayLightSave.Checked = true;
            chk_GSM.Checked = false;

            chk_AutoAdressAll.Visible = true;
            chk_AutoAdressAll.Checked = true;
            chk_AutoAdressModules.Visible = true;
            chk_AutoAdressModules.Checked = true;


            p_ManuelAdressing.Visible = false;
            p_ManuelAdressing.Enabled = true;
            setDLCombosNoBusses();
            setDLCombosNoChannels();

            // These are the same indices Rb_AdrModeAuto_CheckedChanged restores when automatic
            // addressing is chosen again.
            cbo_LightS_0.SelectedIndex = 8;
            cbo_LightS_1.SelectedIndex = 8;
            cbo_LightS_2.SelectedIndex = 8;
            cbo_LightS_3.SelectedIndex = 8;

            cbo_DataL0.SelectedIndex = 9;
            cbo_DataL1.SelectedIndex = 9;
            cbo_DataL2.SelectedIndex = 9;
            cbo_DataL3.SelectedIndex = 9;
            RB_House.Checked = true;
            myModules.IsMultiFloors = false;

            T_ProjectDescription.Text = "No Name";

            // Index 6 is 128 channels by the mapping in SetForm_ProjectSetup. No extra bus modules
            // are selected.
            cbo_NoBusIo.SelectedIndex = 6;
            cbo_NoExtBus.SelectedIndex = 0;
            // Runs again after the extra bus combo is set, because the earlier call ran before
            // that value was in place.
            setDLCombosNoBusses();
            EnableIdNumberForTheChosenBusses(cbo_NoExtBus.SelectedIndex);

            txt_IpPortNo.Enabled = true;
            chk_TPCEnable.Checked = true;
            G_IpSettings.Enabled = true;
            chk_232Enable.Checked = false;
            G_RS232setting.Enabled = false;
            num_TimeOut.Value = 5000;
            chk_EraseOnTimeout.Checked = true;
            cbo_Baudrate.Text = "19200";
            Chk_StoreOnSd.Checked = false;

            // 502 is the standard Modbus TCP port. The touch panel port range starts at 49100.
            txt_IpPortNo.Text = "502";
            txt_TouchIpStart.Text = "49100";

            textBox_Name.Text = "To Be set";
            textBox_address.Text = "";
            textBox_Postal.Text = "";
            textBox_City.Text = "";
            textBox_Country.Text = "";
            textBox_Phone.Text = "+45";
            textBox_eMail.Text = "";
            textBox_WWW.Text = ""; 
            textBox_Contact.Text = "";

            // Web server credentials are left blank here; the admin defaults only come from
            // SetForm_ProjectSetup.
            textBox_username.Text = "";
            textBox_password.Text = "";

            HeadFrame.Visible = true;

            g_ProjectSettings.Visible = true;
            LokalNewProject = true;
        }

        /// <summary>
        /// Changing the I/O count rebuilds the channel-dependent combos and marks the project
        /// changed. Any exception from refreshing the filter page is swallowed, so the selection
        /// change still goes through.
        /// </summary>
        private void cbo_NoBusIo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (UpdateinProgress == false)
            {
                setDLCombosNoChannels();
                Project_Changed = true;
                try
                {
                    setFilterSettings(chanelChanged, cbo_NoExtBus.SelectedIndex);
                }
                catch { }
            }
        }

        /// <summary>
        /// Index 0 to 3 is the number of extra buses. Each index shows the filter list and checkbox
        /// for that many buses and hides the rest. Other indices leave visibility as it is.
        /// </summary>
        private void cbo_NoExtBus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (UpdateinProgress == false)
            {
                Project_Changed = true;
                setDLCombosNoBusses();
                EnableIdNumberForTheChosenBusses(cbo_NoExtBus.SelectedIndex);
                if (cbo_NoExtBus.SelectedIndex == 0)
                {
                    checkedListBox1.Visible = false;
                    checkedListBox2.Visible = false;
                    checkedListBox3.Visible = false;
                    ckBoxBus1.Visible = false;
                    ckBoxBus2.Visible = false;
                    ckBoxBus3.Visible = false;
                }
                if (cbo_NoExtBus.SelectedIndex == 1)
                {
                    checkedListBox1.Visible = true;
                    checkedListBox2.Visible = false;
                    checkedListBox3.Visible = false;
                    ckBoxBus1.Visible = true;
                    ckBoxBus2.Visible = false;
                    ckBoxBus3.Visible = false;
                }
                if (cbo_NoExtBus.SelectedIndex == 2)
                {
                    checkedListBox1.Visible = true;
                    checkedListBox2.Visible = true;
                    checkedListBox3.Visible = false;
                    ckBoxBus1.Visible = true;
                    ckBoxBus2.Visible = true;
                    ckBoxBus3.Visible = false;
                }
                if (cbo_NoExtBus.SelectedIndex == 3)
                {
                    checkedListBox1.Visible = true;
                    checkedListBox2.Visible = true;
                    checkedListBox3.Visible = true;
                    ckBoxBus1.Visible = true;
                    ckBoxBus2.Visible = true;
                    ckBoxBus3.Visible = true;
                }
            }
        }

        /// <summary>
        /// Shared handler for project-level checkboxes and radio buttons. It only records that the
        /// project changed.
        /// </summary>
        private void ProjectSettings_CheckedChanged(object sender, System.EventArgs e)
        {
            if (UpdateinProgress == false)
            {
                Project_Changed = true;
            }
        }

        private void T_ProjectDescription_TextChanged(object sender, System.EventArgs e)
        {
            if (UpdateinProgress == false)
            {
                Project_Changed = true;
            }

        }
        /// <summary>
        /// Switching addressing mode clears all eight sync combos (index -1 means no selection) and
        /// turns both sync checkboxes back on and checked. In manual mode the user must pick every
        /// assignment again.
        /// </summary>
        private void Rb_AdrModeManuel_CheckedChanged(object sender, System.EventArgs e)
        {
            if (UpdateinProgress == false)
            {
                chk_AutoAdressModules.Visible = Rb_AdrModeAuto.Checked;
                chk_AutoAdressAll.Visible = Rb_AdrModeAuto.Checked;

                p_ManuelAdressing.Visible = Rb_AdrModeManuel.Checked;
                cbo_LightS_0.SelectedIndex = -1;
                cbo_LightS_1.SelectedIndex = -1;
                cbo_LightS_2.SelectedIndex = -1;
                cbo_LightS_3.SelectedIndex = -1;
                cbo_DataL0.SelectedIndex = -1;
                cbo_DataL1.SelectedIndex = -1;
                cbo_DataL2.SelectedIndex = -1;
                cbo_DataL3.SelectedIndex = -1;

                chk_DataLinkSynch.Enabled = true;
                chk_DataLinkSynch.Checked = true;
                chk_LightSynch.Enabled = true;
                chk_LightSynch.Checked = true;

                Project_Changed = true;


            }
        }

        /// <summary>
        /// Builds one 128-entry filter string per bus: the internal bus and extra buses 1 to 3.
        /// Each entry is "1" except the two channels holding that bus's data link and light sync
        /// assignments, which are "0". An unchecked bus, or a bus at or beyond NoBusModules, is all
        /// zeros. For example, with sync channels 5 and 7 on the internal bus, entries 5 and 7 are
        /// "0" and the other 126 are "1".
        /// </summary>
        private void setFilterChanged()
        {
            string f0 = "";
            string f1 = "";
            string f2 = "";
            string f3 = "";
            int valueSynch;
            int valueDl;

            if (ckBoxIntBus.Checked)
            {
                valueSynch = myGlobalConfig.GetDataLinkSynch(0);
                valueDl = myGlobalConfig.GetLightSynch(0);
                for (int i = 0; i < 128; i++)
                {
                    if (i != valueSynch && i != valueDl)
                    {
                        f0 += "1,";
                    }
                    else
                    {
                        f0 += "0,";
                    }
                }
            }
            else
            {
                for (int i = 0; i < 128; i++)
                {
                    f0 += "0,";
                }
            }
            if (ckBoxBus1.Checked == true && myGlobalConfig.NoBusModules > 0)
            {
                valueSynch = myGlobalConfig.GetDataLinkSynch(1);
                valueDl = myGlobalConfig.GetLightSynch(1);
                for (int i = 0; i < 128; i++)
                {
                    if (i != valueSynch && i != valueDl)
                    {
                        f1 += "1,";
                    }
                    else
                    {
                        f1 += "0,";
                    }
                }
            }
            else
            {
                for (int i = 0; i < 128; i++)
                {
                    f1 += "0,";
                }
            }
            if (ckBoxBus2.Checked == true && myGlobalConfig.NoBusModules > 1)
            {
                valueSynch = myGlobalConfig.GetDataLinkSynch(2);
                valueDl = myGlobalConfig.GetLightSynch(2);
                for (int i = 0; i < 128; i++)
                {
                    if (i != valueSynch && i != valueDl)
                    {
                        f2 += "1,";
                    }
                    else
                    {
                        f2 += "0,";
                    }
                }
            }
            else
            {
                for (int i = 0; i < 128; i++)
                {
                    f2 += "0,";
                }
            }
            if (ckBoxBus3.Checked == true && myGlobalConfig.NoBusModules > 2)
            {
                valueSynch = myGlobalConfig.GetDataLinkSynch(3);
                valueDl = myGlobalConfig.GetLightSynch(3);
                for (int i = 0; i < 128; i++)
                {
                    if (i != valueSynch && i != valueDl)
                    {
                        f3 += "1,";
                    }
                    else
                    {
                        f3 += "0,";
                    }
                }
            }
            else
            {
                for (int i = 0; i < 128; i++)
                {
                    f3 += "0,";
                }
            }

            // Every string ends with a comma, so 128 entries split into 129 pieces. The loop pads
            // all four strings together until the internal bus string reaches that count.
            String[] sub = f0.Split(',');

            while (sub.Length < 129)
            {
                f0 += "0,";
                f1 += "0,";
                f2 += "0,";
                f3 += "0,";
                sub = f0.Split(',');
            }
           

            // Strips the trailing comma so each stored string is exactly 128 comma-separated
            // values.
            f0 = f0.Remove(f0.Length - 1);
            f1 = f1.Remove(f1.Length - 1);
            f2 = f2.Remove(f2.Length - 1);
            f3 = f3.Remove(f3.Length - 1);
            myGlobalConfig.FilterBus1 = f1;
            myGlobalConfig.FilterBus2 = f2;
            myGlobalConfig.FilterBus3 = f3;
            myGlobalConfig.FilterBusInt = f0;
            // Clears the program settings flag once the filters are written to the configuration.
            ProgramsettingChanged = false;
        }
        /// <summary>
        /// Going back to automatic addressing restores the default sync combo indices used for new
        /// projects, rather than leaving them empty as manual mode does.
        /// </summary>
        private void Rb_AdrModeAuto_CheckedChanged(object sender, System.EventArgs e)
        {
            if (UpdateinProgress == false)
            {
                chk_AutoAdressModules.Visible = Rb_AdrModeAuto.Checked;
                chk_AutoAdressAll.Visible = Rb_AdrModeAuto.Checked;

                p_ManuelAdressing.Visible = Rb_AdrModeManuel.Checked;

                cbo_LightS_0.SelectedIndex = 8;
                cbo_LightS_1.SelectedIndex = 8;
                cbo_LightS_2.SelectedIndex = 8;
                cbo_LightS_3.SelectedIndex = 8;

                cbo_DataL0.SelectedIndex = 9;
                cbo_DataL1.SelectedIndex = 9;
                cbo_DataL2.SelectedIndex = 9;
                cbo_DataL3.SelectedIndex = 9;

                Project_Changed = true;

            }
        }

        /// <summary>
        /// Turning a sync type on or off rebuilds the bus-dependent combos so they match the new
        /// choice.
        /// </summary>
        private void chk_DataLinkSynch_CheckedChanged(object sender, System.EventArgs e)
        {
            if (UpdateinProgress == false)
            {
                setDLCombosNoBusses();
                Project_Changed = true;
            }
        }

        private void chk_LightSynch_CheckedChanged(object sender, System.EventArgs e)
        {
            if (UpdateinProgress == false)
            {
                setDLCombosNoBusses();
                Project_Changed = true;
            }
        }

        private void cbo_DataL0_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (UpdateinProgress == false)
            {
                Project_Changed = true;
            }
        }

        /// <summary>
        /// Keeps Modbus id 0 different from the other three. Zero is exempt and may repeat. On a
        /// clash, the value keeps moving in the direction the user was going: down if it is below
        /// the previous value, otherwise up. At the maximum it falls back to the previous value.
        /// </summary>
        private void num_ModbusId0_ValueChanged(object sender, System.EventArgs e)
        {
            if (UpdateinProgress == false)
            {
                ModBus_Changed = true;

                // Keep all bus id's unique
                if (num_ModbusId0.Value != 0)
                    if ((num_ModbusId0.Value == num_ModbusId1.Value)
                        || (num_ModbusId0.Value == num_ModbusId2.Value)
                        || (num_ModbusId0.Value == num_ModbusId3.Value))
                    {
                        if (num_ModbusId0.Value < pModbusId0)
                        {
                            // Setting Value raises ValueChanged again, so the nested call repeats
                            // the check until a free id is found. For example, with ids 4 and 3
                            // taken and a previous value of 5, stepping down to 4 moves to 3 and
                            // then to 2.
                            num_ModbusId0.Value--;
                        }
                        else
                        {
                            if (num_ModbusId0.Value < num_ModbusId0.Maximum)
                                num_ModbusId0.Value++;
                            else
                                num_ModbusId0.Value = pModbusId0;
                        }
                    }
                // Stored after any adjustment so the next change is compared against the accepted
                // value. Nested calls have already stored the same final value.
                pModbusId0 = (int)num_ModbusId0.Value;
            }
        }

        /// <summary>
        /// Same uniqueness rule as for id 0, applied to id 1 against ids 0, 2 and 3, with
        /// pModbusId1 as its previous value.
        /// </summary>
        private void num_ModbusId1_ValueChanged(object sender, System.EventArgs e)
        {
            if (UpdateinProgress == false)
            {
                ModBus_Changed = true;

                // Keep all bus id's unique
                if (num_ModbusId1.Value != 0)
                    if ((num_ModbusId1.Value == num_ModbusId0.Value)
                        || (num_ModbusId1.Value == num_ModbusId2.Value)
                        || (num_ModbusId1.Value == num_ModbusId3.Value))
                    {
                        if (num_ModbusId1.Value < pModbusId1)
                        {
                            num_ModbusId1.Value--;
                        }
                        else
                        {
                            if (num_ModbusId1.Value < num_ModbusId1.Maximum)
                                num_ModbusId1.Value++;
                            else
                                num_ModbusId1.Value = pModbusId1;
                        }
                    }
                pModbusId1 = (int)num_ModbusId1.Value;
            }
        }

        /// <summary>
        /// Same uniqueness rule as for id 0, applied to id 2 against ids 0, 1 and 3, with
        /// pModbusId2 as its previous value.
        /// </summary>
        private void num_ModbusId2_ValueChanged(object sender, System.EventArgs e)
        {
            if (UpdateinProgress == false)
            {
                ModBus_Changed = true;

                // Keep all bus id's unique
                if (num_ModbusId2.Value != 0)
                    if ((num_ModbusId2.Value == num_ModbusId0.Value)
                        || (num_ModbusId2.Value == num_ModbusId1.Value)
                        || (num_ModbusId2.Value == num_ModbusId3.Value))
                    {
                        if (num_ModbusId2.Value < pModbusId2)
                        {
                            num_ModbusId2.Value--;
                        }
                        else
                        {
                            if (num_ModbusId2.Value < num_ModbusId2.Maximum)
                                num_ModbusId2.Value++;
                            else
                                num_ModbusId2.Value = pModbusId2;
                        }
                    }
                pModbusId2 = (int)num_ModbusId2.Value;
            }
        }
    }
}
