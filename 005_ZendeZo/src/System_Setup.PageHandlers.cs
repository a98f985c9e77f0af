/*
 * Handles the user's edits on a multi-page setup dialog and loads the dialog's pages. The change
 * handlers set a per-page dirty flag, such as ModBus_Changed, Touch_Changed or
 * InstallerInfoChanged, only while UpdateinProgress is false, so filling the controls from code
 * does not mark anything as changed. The KeyDown handlers make Enter move focus along fixed chains
 * of controls, and most chains end at the page tree treeView1. The core methods build the tree,
 * enable and fill the sync combos from the bus and channel counts, and load rooms, languages and
 * installer data from settings. The button handlers choose files and send commands through
 * myCommands, and HideAllGroups stacks every page group box in one spot, hidden.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
// Needed for StreamWriter

namespace ZendeZo
{
    public partial class System_Setup : Form
    {
        #region Event handler

        #region ModBus
        /// <summary>
        /// Keeps the bus 3 ID different from the IDs of buses 0, 1 and 2. On a clash it steps away
        /// from the clash in the direction the user moved, using pModbusId3 as the last accepted
        /// value. Example: the other IDs are 5, 6 and 7, pModbusId3 is 4 and the user steps up to
        /// 5. Since 5 &gt; 4 the value becomes 6, then 7, then 8 through nested calls, and 8 is
        /// kept.
        /// </summary>
        private void num_ModbusId3_ValueChanged(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
            {
                ModBus_Changed = true;
                // Zero skips the duplicate check, so several buses can hold 0, the value
                // EnableIdNumberForTheChosenBusses gives to disabled spinners.
                if (num_ModbusId3.Value != 0)
                {
                    if (num_ModbusId3.Value == num_ModbusId0.Value || num_ModbusId3.Value == num_ModbusId1.Value || num_ModbusId3.Value == num_ModbusId2.Value)
                    {
                        // The direction is judged against pModbusId3, which nested calls do not
                        // update until the innermost call finishes. So a whole chain of steps
                        // keeps going the same way.
                        if (num_ModbusId3.Value < pModbusId3)
                        {
                            // Setting Value here raises ValueChanged again, so the check repeats
                            // until the ID no longer matches bus 0, 1 or 2. If the step would
                            // leave the spinner's Minimum, NumericUpDown throws. At the Maximum
                            // the previous accepted value is restored instead.
                            num_ModbusId3.Value--;
                        }
                        else
                        {
                            // Restoring pModbusId3 also raises ValueChanged, so that value is
                            // checked once more by a nested call.
                            if (num_ModbusId3.Value < num_ModbusId3.Maximum)
                                num_ModbusId3.Value++;
                            else
                                num_ModbusId3.Value = pModbusId3;
                        }
                    }
                }
                // Runs after all nested calls have returned, so every level stores the same final
                // settled value.
                pModbusId3 = (Int32)num_ModbusId3.Value;
            }
        }
        /// <summary>
        /// The plain flag handlers that follow only mark the ModBus page as changed. Changes made
        /// while UpdateinProgress is set are ignored.
        /// </summary>
        private void cbo_Baudrate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
                ModBus_Changed = true;
        }
        private void num_TimeOut_ValueChanged(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
                ModBus_Changed = true;
        }
        private void chk_EraseOnTimeout_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
                ModBus_Changed = true;
        }
        private void txt_IpPortNo_TextChanged(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
                ModBus_Changed = true;
            // The port check runs even while UpdateinProgress is set, so loading a conflicting
            // value also blocks OK. The comparison is on the text, so only the exact typed digits
            // match 48005, 48006 or the touch panel port.
            if (txt_IpPortNo.Text.Equals("48005") ||
                txt_IpPortNo.Text.Equals("48006") ||
                txt_TouchIpStart.Text.Equals(txt_IpPortNo.Text))
            {
                // OK stays disabled and both error labels stay visible until this text changes to
                // a value that does not conflict.
                button_Ok.Enabled = false;
                labelErrorTcpPort.Visible = true;
                TcpModbusLabel.Visible = true;
            }
            else
            {
                button_Ok.Enabled = true;
                labelErrorTcpPort.Visible = false;
                TcpModbusLabel.Visible = false;
            }
        }
        private void chk_232Enable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
            {
                // Enabling or disabling the group box also enables or disables every control
                // inside it. While UpdateinProgress is set, the group's state is not changed here.
                G_RS232setting.Enabled = chk_232Enable.Checked;
                ModBus_Changed = true;
            }
        }
        private void chk_TPCEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (!UpdateinProgress)
            {
                G_IpSettings.Enabled = chk_TPCEnable.Checked;
                ModBus_Changed = true;
            }
        }
        #endregion

        #region touch panel
        private void Chk_StoreOnSd_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
                Touch_Changed = true;
        }
        private void txt_TouchIpStart_TextChanged(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
                Touch_Changed = true;
            // The same port check as txt_IpPortNo_TextChanged, seen from the touch panel field.
            // Both checks compare the two fields with each other, so the clash is caught whichever
            // field is edited.
            if (txt_TouchIpStart.Text.Equals("48005") ||
                txt_TouchIpStart.Text.Equals("48006") ||
                txt_TouchIpStart.Text.Equals(txt_IpPortNo.Text))
            {
                button_Ok.Enabled = false;
                labelErrorTouchIP.Visible = true;
                TouchPanelPcLabel.Visible = true;
            }
            else
            {
                button_Ok.Enabled = true;
                labelErrorTouchIP.Visible = false;
                TouchPanelPcLabel.Visible = false;
            }
        }
        #endregion

        #region user

        /// <summary>
        /// Marks the user page as changed, but only for edits made by the user.
        /// </summary>
        private void textBox_Name_TextChanged(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
                UserInfoChanged = true;
        }
        #endregion

        #region capture enter
        //when enter is pressed cursor should move instead of [OK]
        private void Modbus_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The SelectNextControl arguments mean forward, tab stops only, nested children
            // included, and wrap at the end. So Enter acts like Tab here.
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }
        /// <summary>
        /// Enter leaves the timeout field and goes to the page tree instead of the next control.
        /// </summary>
        private void num_TimeOut_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                treeView1.Select();
            }
        }
        /// <summary>
        /// Enter on the SD-card option moves to the touch panel port field, and Enter there returns
        /// to the tree.
        /// </summary>
        private void Chk_StoreOnSd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txt_TouchIpStart.Select();
            }
        }
        private void txt_TouchIpStart_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                treeView1.Select();
            }
        }
        private void project_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }
        private void T_ProjectDescription_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }
        /// <summary>
        /// Setting Handled drops the key, so typed '&lt;' and '&gt;' never reach the description
        /// text. All other characters pass through.
        /// </summary>
        private void T_ProjectDescription_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '<' ||
                e.KeyChar == '>')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// The three addressing-mode controls share one rule. If the manual addressing panel is
        /// shown, Enter goes to the data-link sync checkbox, otherwise to the tree.
        /// </summary>
        private void Rb_AdrModeAuto_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (p_ManuelAdressing.Visible)
                    chk_DataLinkSynch.Select();
                else
                    treeView1.Select();
            }

        }
        private void Rb_AdrModeManuel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (p_ManuelAdressing.Visible)
                    chk_DataLinkSynch.Select();
                else
                    treeView1.Select();
            }
        }
        private void chk_AutoAdressModules_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (p_ManuelAdressing.Visible)
                    chk_DataLinkSynch.Select();
                else
                    treeView1.Select();
            }
        }
        /// <summary>
        /// Enter walks the data-link combos in order and jumps to chk_LightSynch at the first
        /// disabled one. Example: with cbo_NoExtBus at index 1 and data-link sync checked, only
        /// DataL0 and DataL1 are enabled, so Enter on DataL1 goes to chk_LightSynch.
        /// </summary>
        private void chk_DataLinkSynch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (cbo_DataL0.Enabled)
                    cbo_DataL0.Select();
                else
                    chk_LightSynch.Select();
            }
        }
        private void cbo_DataL0_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (cbo_DataL1.Enabled)
                    cbo_DataL1.Select();
                else
                    chk_LightSynch.Select();
            }
        }
        private void cbo_DataL1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (cbo_DataL2.Enabled)
                    cbo_DataL2.Select();
                else
                    chk_LightSynch.Select();
            }
        }
        private void cbo_DataL2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (cbo_DataL3.Enabled)
                    cbo_DataL3.Select();
                else
                    chk_LightSynch.Select();
            }
        }
        /// <summary>
        /// DataL3 is the last data-link combo, so Enter always moves on to the light sync checkbox.
        /// </summary>
        private void cbo_DataL3_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                chk_LightSynch.Select();
            }
        }
        /// <summary>
        /// The light sync chain works like the data-link chain, but it ends at treeView1 instead of
        /// moving to another group.
        /// </summary>
        private void chk_LightSynch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (cbo_LightS_0.Enabled)
                    cbo_LightS_0.Select();
                else
                    treeView1.Select();
            }
        }
        private void cbo_LightS_0_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (cbo_LightS_1.Enabled)
                    cbo_LightS_1.Select();
                else
                    treeView1.Select();
            }
        }
        private void cbo_LightS_1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (cbo_LightS_2.Enabled)
                    cbo_LightS_2.Select();
                else
                    treeView1.Select();
            }
        }
        private void cbo_LightS_2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (cbo_LightS_3.Enabled)
                    cbo_LightS_3.Select();
                else
                    treeView1.Select();
            }
        }
        private void cbo_LightS_3_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                treeView1.Select();
            }
        }
        /// <summary>
        /// On the program options page Enter moves through ReloadFileOnStart, then combo_Language,
        /// then chk_ViewGrapic, then chk_ShowWelcome, and then back to the tree.
        /// </summary>
        private void combo_Language_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                chk_ViewGrapic.Select();
            }
        }
        private void checkBox_ReloadFileOnStart_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                combo_Language.Select();
            }
        }
        private void checkBox_ViewGrapic_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                chk_ShowWelcome.Select();
            }
        }
        private void checkBox_ShowWelcome_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                treeView1.Select();
            }
        }
        /// <summary>
        /// User and installer fields act like Tab on Enter. Their contact fields, handled below,
        /// end the chain at the tree.
        /// </summary>
        private void UserInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }
        private void textBox_Contact_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                treeView1.Select();
            }
        }
        private void Installer_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }
        private void txt_installer_Contact_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                treeView1.Select();
            }
        }

        #endregion
        #endregion

        #region Core operations
        /// <summary>
        /// Shows the ModBus ID spinners for buses 1 to 3 that are in use, given the number of extra
        /// buses (0 to 3). The bus 0 ID is never touched. Buses up to iBusnumbers are enabled and
        /// loaded from myGlobalConfig, and the rest are disabled and set to 0. Any other number
        /// changes nothing. Example: 2 loads ModBusId1 and ModBusId2 and sets ID3 to 0, disabled.
        /// </summary>
        private void EnableIdNumberForTheChosenBusses(int iBusnumbers)
        {
            switch (iBusnumbers)
            {
                case 0:
                    num_ModbusId1.Enabled = false;
                    // Setting Value raises ValueChanged, and a config value outside the spinner's
                    // range throws. pModbusIdN is set right after, so the last accepted value
                    // matches what was loaded.
                    num_ModbusId1.Value = 0;
                    pModbusId1 = 0;
                    num_ModbusId2.Enabled = false;
                    num_ModbusId2.Value = 0;
                    pModbusId2 = 0;
                    num_ModbusId3.Enabled = false;
                    num_ModbusId3.Value = 0;
                    pModbusId3 = 0;
                    break;
                case 1:
                    num_ModbusId1.Enabled = true;
                    num_ModbusId1.Value = myGlobalConfig.ModBusId1;
                    pModbusId1 = myGlobalConfig.ModBusId1;
                    num_ModbusId2.Enabled = false;
                    num_ModbusId2.Value = 0;
                    pModbusId2 = 0;
                    num_ModbusId3.Enabled = false;
                    num_ModbusId3.Value = 0;
                    pModbusId3 = 0;
                    break;
                case 2:
                    num_ModbusId1.Enabled = true;
                    num_ModbusId1.Value = myGlobalConfig.ModBusId1;
                    pModbusId1 = myGlobalConfig.ModBusId1;
                    num_ModbusId2.Enabled = true;
                    num_ModbusId2.Value = myGlobalConfig.ModBusId2;
                    pModbusId2 = myGlobalConfig.ModBusId2;
                    num_ModbusId3.Enabled = false;
                    num_ModbusId3.Value = 0;
                    pModbusId3 = 0;
                    break;
                case 3:
                    num_ModbusId1.Enabled = true;
                    num_ModbusId1.Value = myGlobalConfig.ModBusId1;
                    pModbusId1 = myGlobalConfig.ModBusId1;
                    num_ModbusId2.Enabled = true;
                    num_ModbusId2.Value = myGlobalConfig.ModBusId2;
                    pModbusId2 = myGlobalConfig.ModBusId2;
                    num_ModbusId3.Enabled = true;
                    // Unless UpdateinProgress is set, setting num_ModbusId3 runs its duplicate
                    // handler, which can move a loaded ID that clashes with another bus.
                    num_ModbusId3.Value = myGlobalConfig.ModBusId3;
                    pModbusId3 = myGlobalConfig.ModBusId3;
                    break;
            }
        }
        /// <summary>
        /// Enables a sync combo only if its sync checkbox is checked and cbo_NoExtBus reaches that
        /// combo's bus number. Combo 0 needs only the checkbox. Example: index 2 with data-link
        /// sync checked enables DataL0 to DataL2 and disables DataL3.
        /// </summary>
        private void setDLCombosNoBusses() // when changing the number of microgateways)
        {
            cbo_DataL0.Enabled = chk_DataLinkSynch.Checked;
            cbo_DataL1.Enabled = cbo_NoExtBus.SelectedIndex >= 1 && chk_DataLinkSynch.Checked;
            cbo_DataL2.Enabled = cbo_NoExtBus.SelectedIndex >= 2 && chk_DataLinkSynch.Checked;
            cbo_DataL3.Enabled = cbo_NoExtBus.SelectedIndex >= 3 && chk_DataLinkSynch.Checked;
            cbo_LightS_0.Enabled = chk_LightSynch.Checked;
            cbo_LightS_1.Enabled = cbo_NoExtBus.SelectedIndex >= 1 && chk_LightSynch.Checked;
            cbo_LightS_2.Enabled = cbo_NoExtBus.SelectedIndex >= 2 && chk_LightSynch.Checked;
            cbo_LightS_3.Enabled = cbo_NoExtBus.SelectedIndex >= 3 && chk_LightSynch.Checked;
        }

        private void setDLCombosNoChannels()    // when changing the number of channels)
        {
            // All eight combos are cleared and refilled, so any earlier selection in them is lost.
            cbo_DataL0.Items.Clear();
            cbo_DataL1.Items.Clear();
            cbo_DataL2.Items.Clear();
            cbo_DataL3.Items.Clear();
            cbo_LightS_0.Items.Clear();
            cbo_LightS_1.Items.Clear();
            cbo_LightS_2.Items.Clear();
            cbo_LightS_3.Items.Clear();
            int chan;
            // Maps the channel selection to a channel count in steps of 16, for example index 2
            // gives 48. Any other index, including -1 when nothing is selected, gives 128.
            switch (cbo_NoBusIo.SelectedIndex)
            {
                case 0: chan = 16;
                    break;
                case 1: chan = 32;
                    break;
                case 2: chan = 48;
                    break;
                case 3: chan = 64;
                    break;
                case 4: chan = 80;
                    break;
                case 5: chan = 96;
                    break;
                default: chan = 128;     // for the combos 7,8,9
                    break;
            }
            // Stores the count that was just used for the combo lists in chanelChanged.
            chanelChanged = chan;
            // Every combo gets the same channel text list, so a combo's SelectedIndex is a channel
            // position in that list.
            string[] s = myBusIos.getListOfChannelText(chan);
            cbo_DataL0.Items.AddRange(s);
            cbo_DataL1.Items.AddRange(s);
            cbo_DataL2.Items.AddRange(s);
            cbo_DataL3.Items.AddRange(s);

            cbo_LightS_0.Items.AddRange(s);
            cbo_LightS_1.Items.AddRange(s);
            cbo_LightS_2.Items.AddRange(s);
            cbo_LightS_3.Items.AddRange(s);

            // After a refill, the light sync combos default to index 8 and the data-link combos to
            // index 9.
            cbo_LightS_0.SelectedIndex = 8;
            cbo_LightS_1.SelectedIndex = 8;
            cbo_LightS_2.SelectedIndex = 8;
            cbo_LightS_3.SelectedIndex = 8;

            cbo_DataL0.SelectedIndex = 9;
            cbo_DataL1.SelectedIndex = 9;
            cbo_DataL2.SelectedIndex = 9;
            cbo_DataL3.SelectedIndex = 9;
        }

        /// <summary>
        /// Loads the saved sync channels. A negative config value means that bus has no sync
        /// channel. A sync checkbox ends up checked if at least one of its four values is 0 or
        /// more. If setDLCombosNoChannels runs afterwards, it overwrites these selections.
        /// </summary>
        private void EnableDLCombos()           // initial operations
        {
            // Both boxes start unchecked, so a config with all values negative leaves sync
            // switched off.
            chk_LightSynch.Checked = false;
            chk_DataLinkSynch.Checked = false;

            if (myGlobalConfig.LightSynch0 >= 0)
            {
                // A saved index past the end of the combo's list throws, so the lists must be
                // filled before this runs.
                cbo_LightS_0.SelectedIndex = myGlobalConfig.LightSynch0;
                chk_LightSynch.Checked = true;
            }
            if (myGlobalConfig.LightSynch1 >= 0)
            {
                cbo_LightS_1.SelectedIndex = myGlobalConfig.LightSynch1;
                chk_LightSynch.Checked = true;
            }
            if (myGlobalConfig.LightSynch2 >= 0)
            {
                cbo_LightS_2.SelectedIndex = myGlobalConfig.LightSynch2;
                chk_LightSynch.Checked = true;
            }
            if (myGlobalConfig.LightSynch3 >= 0)
            {
                cbo_LightS_3.SelectedIndex = myGlobalConfig.LightSynch3;
                chk_LightSynch.Checked = true;
            }

            if (myGlobalConfig.DataLinkSynch0 >= 0)
            {
                cbo_DataL0.SelectedIndex = myGlobalConfig.DataLinkSynch0;
                chk_DataLinkSynch.Checked = true;
            }
            if (myGlobalConfig.DataLinkSynch1 >= 0)
            {
                cbo_DataL1.SelectedIndex = myGlobalConfig.DataLinkSynch1;
                chk_DataLinkSynch.Checked = true;
            }
            if (myGlobalConfig.DataLinkSynch2 >= 0)
            {
                cbo_DataL2.SelectedIndex = myGlobalConfig.DataLinkSynch2;
                chk_DataLinkSynch.Checked = true;
            }
            if (myGlobalConfig.DataLinkSynch3 >= 0)
            {
                cbo_DataL3.SelectedIndex = myGlobalConfig.DataLinkSynch3;
                chk_DataLinkSynch.Checked = true;
            }
        }

        /// <summary>
        /// Rebuilds the page tree and fills the program options, rooms, locations, language and
        /// installer pages from settings and CurrentInf. selnode picks the page to select.
        /// </summary>
        private void SetForm_ProgramSetup(int selnode)
        {
            // populate tree view
            TreeNode treeProgramSetting = new TreeNode();
            TreeNode treeEditInstaller = new TreeNode();
            TreeNode treeEditLocRoom = new TreeNode();
            // This node is never added to the tree.
            TreeNode treeModuleTagSetup = new TreeNode();
            TreeNode treeWebServerIPSetup = new TreeNode();
            TreeNode treeModuleTags = new TreeNode();

            // Clearing the tree first stops repeated calls from adding duplicate nodes.
            treeView1.Nodes.Clear();
            this.Text = G_ProgramProperties.Text;

            treeProgramSetting.Tag = ToDo.ProgramSetting;
            treeProgramSetting.Text = G_ProgramProperties.Text;
            treeView1.Nodes.Add(treeProgramSetting);

            treeEditInstaller.Tag = ToDo.EditInstaller;
            treeEditInstaller.Text = s_GroupBoxInstaller;
            treeView1.Nodes.Add(treeEditInstaller);

            treeEditLocRoom.Tag = ToDo.Modify_GroupRoomLocations;
            treeEditLocRoom.Text = G_RoomLocations.Text;
            treeView1.Nodes.Add(treeEditLocRoom);

            treeWebServerIPSetup.Tag = ToDo.WebServerIPSetup;
            treeWebServerIPSetup.Text = this.WebServerIPForm.Text;
            treeView1.Nodes.Add(treeWebServerIPSetup);

            treeModuleTags.Tag = ToDo.ModuleTagSetup;
            treeModuleTags.Text = g_ModulesTags.Text;
            treeView1.Nodes.Add(treeModuleTags);

            treeView1.ExpandAll();
            this.Invalidate();

            // Case 3 selects the module tags node, which is the fifth node added, not the web
            // server node. Values other than 0 to 3 leave the selection unchanged.
            switch (selnode)
            {
                case 0:
                    treeView1.SelectedNode = treeProgramSetting;
                    break;
                case 1:
                    treeView1.SelectedNode = treeEditInstaller;
                    break;
                case 2:
                    treeView1.SelectedNode = treeEditLocRoom;
                    break;
                case 3:
                    treeView1.SelectedNode = treeModuleTags;
                    break;
            }
            treeView1.Select();

            // Populate Rooms and Locations
            string s;
            const string tegn = "\r\n";
            // Both text boxes are emptied first, so a null setting leaves them blank.
            txt_Rooms.Text = "";
            txt_Locations.Text = "";
            s = "";
            System.Collections.Specialized.StringCollection Ro;
            Ro = Properties.Settings.Default.ls_UserRooms;
            if (Ro != null)
            {
                foreach (string rum in Ro)
                {
                    if (rum != "")
                    {
                        // Empty entries are skipped and each kept entry ends in CRLF. Example:
                        // "Kitchen", "", "Hall" gives "Kitchen\r\nHall\r\n".
                        s = s + rum + tegn;
                    }
                }
                txt_Rooms.Text = s;
            }

            s = "";
            System.Collections.Specialized.StringCollection Lo;
            Lo = Properties.Settings.Default.ls_UserLocations;
            if (Lo != null)
            {
                foreach (string loc in Lo)
                {
                    if (loc != "")
                    {
                        s = s + loc + tegn;
                    }

                }
                txt_Locations.Text = s;
            }

            NewInf_ProjectFolder = Properties.Settings.Default.s_ProjetFolder;
            label_ProjetctFileFolder.Text = LongFileName(NewInf_ProjectFolder);
            chk_ReloadFileOnStart.Checked = Properties.Settings.Default.b_ReloadLastOnStart;
            chk_ShowWelcome.Checked = Properties.Settings.Default.b_ShowWelcomeScreen;
            chk_ViewGrapic.Checked = Properties.Settings.Default.b_ShowModuleIcons;
            chk_VistaRender.Checked = Properties.Settings.Default.s_ShowVista;
            NewInf_CurrentLanguage = Properties.Settings.Default.s_SelectedLanguage;
            chk_UseReference.Checked = Properties.Settings.Default.s_EnforceReferences;

            combo_Language.Items.Clear();
            supportedLanguages = LanguageHolder.getLanguages();
            ShortLang = LanguageHolder.getShortLanguages();
            // n defaults to 0, so if no short code matches the saved language, the first language
            // is selected.
            int n = 0;
            if (supportedLanguages != null && supportedLanguages.Length > 0)
            {
                combo_Language.Items.AddRange(supportedLanguages);
                // n is used as the combo index, which relies on ShortLang entries lining up one
                // for one with supportedLanguages. If several codes match, the last one wins.
                for (int i = 0; i < ShortLang.Length; i++)
                {
                    if (ShortLang[i] == NewInf_CurrentLanguage)
                    {
                        n = i;
                    }
                }
                combo_Language.SelectedIndex = n;
            }
            else
            {
                // With no languages the combo stays empty and only this notice is set.
                label_LanguageIssues.Text = "Language file could not be found, using default text marked by leading !!. To fix this problem, try to re-install program";
            }

            txt_installer_Name.Text = CurrentInf.Installer.Name;
            txt_installer_Address.Text = CurrentInf.Installer.Address;
            txt_installer_Postal.Text = CurrentInf.Installer.Postal;
            txt_installer_City.Text = CurrentInf.Installer.City;
            txt_installer_Country.Text = CurrentInf.Installer.Country;
            txt_installer_Phone.Text = CurrentInf.Installer.Phone;
            txt_installer_eMail.Text = CurrentInf.Installer.eMail;
            txt_installer_www.Text = CurrentInf.Installer.WebPage;
            txt_installer_Contact.Text = CurrentInf.Installer.ContactPerson;
            txt_installer_OrderInfo.Text = CurrentInf.Installer.OrderInfo;

        }

        /// <summary>
        /// A shared KeyPress filter that any text box can use. It drops '&lt;' and '&gt;' in the
        /// same way as the project description handler.
        /// </summary>
        private void CharCheck_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '<' || e.KeyChar == '>')
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Web server
        /// <summary>
        /// The flag is set only for user edits, but ValidateUserData runs on every change,
        /// including while the form is being filled.
        /// </summary>
        private void textBox_UsernameWeb(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
                UserWeb_Changed = true;
            ValidateUserData();
        }
        /// <summary>
        /// Same pattern as the username handler, for the password field.
        /// </summary>
        private void textBox_PasswordWeb(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
                PasswordWeb_Changed = true;
            ValidateUserData();
        }

        #endregion

        #region program setting box
        /// <summary>
        /// Marks the program options page as changed, but only for user edits.
        /// </summary>
        private void checkBox_ReloadFileOnStart_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
                ProgramsettingChanged = true;
        }
        #endregion

        #region installer info box
        /// <summary>
        /// Marks the installer page as changed, but only for user edits.
        /// </summary>
        private void txt_installer_Name_TextChanged(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
                InstallerInfoChanged = true;
        }
        #endregion

        #region Rooms
        /// <summary>
        /// Marks the rooms and locations as changed, but only for user edits.
        /// </summary>
        private void txt_Rooms_TextChanged(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
                UserLocationsChanged = true;
        }
        #endregion

        #region Button operations
        /// <summary>
        /// The dialog opens at the current project folder. Cancel changes nothing. OK stores the
        /// new folder, shows it in full and marks program settings as changed without checking
        /// UpdateinProgress.
        /// </summary>
        private void button_Browse_Click(object sender, System.EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = NewInf_ProjectFolder;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                NewInf_ProjectFolder = folderBrowserDialog1.SelectedPath;
                label_ProjetctFileFolder.Text = LongFileName(NewInf_ProjectFolder);
                ProgramsettingChanged = true;
            }
        }
        /// <summary>
        /// Disables the button and shows a wait cursor before sending the time command with no
        /// argument. Neither change is undone in this method.
        /// </summary>
        private void btn_SetTime_Click(object sender, System.EventArgs e)
        {
            btn_SetTime.Enabled = false;
            Cursor = Cursors.WaitCursor;
            myCommands.IssueCommand(ZendeZo.Communication.ComandList.Set_CTRL_Time, "", false);
        }
        /// <summary>
        /// Suggests a Zpr0198*.bin file in the firmware folder. Choosing a file disables this
        /// button and enables btn_ProgFw, so programming is offered only after a file is picked.
        /// </summary>
        private void btn_Firmware_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.InitialDirectory = StartForm.myProgramUserSettings.Folder_Firmware;
            openFileDialog1.FileName = "Zpr0198*.bin";
            openFileDialog1.Filter = FileFilter;
            openFileDialog1.Title = btn_Firmware.Text;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Firmwarefile = openFileDialog1.FileName;
                LabelFirmware.Text = LongFileName(Firmwarefile);
                btn_Firmware.Enabled = false;
                btn_ProgFw.Enabled = true;
            }
        }
        /// <summary>
        /// Sends the path stored in Firmwarefile with the firmware download command, after
        /// disabling the button and showing a wait cursor.
        /// </summary>
        private void btn_ProgFw_Click(object sender, System.EventArgs e)
        {
            btn_ProgFw.Enabled = false;
            Cursor = Cursors.WaitCursor;
            myCommands.IssueCommand(ZendeZo.Communication.ComandList.Download_MgFirmware, Firmwarefile, false);
        }

        /// <summary>
        /// The same flow as the firmware picker, for a Zpr0209*.bin boot file. It shows the chosen
        /// file in the same LabelFirmware.
        /// </summary>
        private void btn_BootLoader_Click(object sender, EventArgs e)
        {
              openFileDialog1.InitialDirectory = StartForm.myProgramUserSettings.Folder_Firmware;
            openFileDialog1.FileName = "Zpr0209*.bin";
            openFileDialog1.Filter = FileFilter;
            openFileDialog1.Title = btn_BootLoader.Text;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                BootFile = openFileDialog1.FileName;
                LabelFirmware.Text = LongFileName(BootFile);
                btn_ProgBoot.Enabled = true;
                btn_BootLoader.Enabled = false;
            }
        }

        /// <summary>
        /// Sends the path stored in BootFile with the boot file download command.
        /// </summary>
        private void btn_ProgBoot_Click(object sender, EventArgs e)
        {
            btn_ProgBoot.Enabled = false;
            Cursor = Cursors.WaitCursor;
            myCommands.IssueCommand(ZendeZo.Communication.ComandList.Download_MgBootFile, BootFile, false);
            
        }

        /// <summary>
        /// The three upload buttons clear txt_Log, send their upload command and set LogFileName,
        /// which Save As uses as the suggested file name.
        /// </summary>
        private void btn_GetLog_Click(object sender, System.EventArgs e)
        {
            btn_GetLog.Enabled = false;
            txt_Log.Text = "";
            Cursor = Cursors.WaitCursor;
            myCommands.IssueCommand(ZendeZo.Communication.ComandList.Upload_EventLog, "", false);
            LogFileName = "EventLog.txt";
        }
        private void btn_GetCfg_Click(object sender, System.EventArgs e)
        {
            btn_GetCfg.Enabled = false;
            txt_Log.Text = "";
            Cursor = Cursors.WaitCursor;
            myCommands.IssueCommand(ZendeZo.Communication.ComandList.Upload_ConfigDup, "", false);
            LogFileName = "Config.txt";
        }
        private void btn_GetDebugLog_Click(object sender, System.EventArgs e)
        {
            btn_GetDebugLog.Enabled = false;
            txt_Log.Text = "";
            Cursor = Cursors.WaitCursor;
            myCommands.IssueCommand(ZendeZo.Communication.ComandList.Upload_DebugLog, "", false);
            LogFileName = "DebugLog.txt";
        }
        /// <summary>
        /// Writes the current txt_Log text to the chosen .txt file.
        /// </summary>
        private void btn_SaveLogAs_Click(object sender, System.EventArgs e)
        {
            saveFileDialog1.InitialDirectory = StartForm.myProgramUserSettings.Folder_Project;
            saveFileDialog1.Filter = "zendezo Debug|*.txt";
            saveFileDialog1.Title = btn_SaveLogAs.Text;
            saveFileDialog1.FileName = LogFileName;
            string s = "";

            // The filter has a single entry, and FilterIndex counts from 1, so a confirmed save
            // takes case 1.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK && saveFileDialog1.FileName != "")
            {
                switch (saveFileDialog1.FilterIndex)
                {
                    case 1:
                        try
                        {
                            s = saveFileDialog1.FileName;
                            using (StreamWriter f = new StreamWriter(s))
                            {
                                // WriteLine adds a line break after the log text. The using block
                                // disposes the writer even if writing throws.
                                f.WriteLine(txt_Log.Text);
                                f.Flush();
                                f.Close();
                            }
                        }
                        catch
                        {
                        }
                        break;

                }

            }

        }

        #endregion

        /// <summary>
        /// Puts every page group box at (205, 12) with size 475 by 360 and hides it, so any page
        /// can then be shown in that same place. It also hides btn_SaveLogAs.
        /// </summary>
        private void HideAllGroups()
        {
            Point p = new Point(205, 12);
            System.Drawing.Size groupbosessize = new System.Drawing.Size(475, 360);

            this.g_ProjectSettings.Location = p;
            this.g_ProjectSettings.Size = groupbosessize;
            this.g_ProjectSettings.Visible = false;

            this.G_ControllerTools.Location = p;
            this.G_ControllerTools.Size = groupbosessize;
            this.G_ControllerTools.Visible = false;

            this.G_ProgramProperties.Location = p;
            this.G_ProgramProperties.Size = groupbosessize;
            this.G_ProgramProperties.Visible = false;

            this.group_log.Location = p;
            this.group_log.Size = groupbosessize;
            this.group_log.Visible = false;

            this.Group_User.Location = p;
            this.Group_User.Size = groupbosessize;
            this.Group_User.Visible = false;

            this.group_installer.Location = p;
            this.group_installer.Size = groupbosessize;
            this.group_installer.Visible = false;

            this.G_ComSettings.Location = p;
            this.G_ComSettings.Size = groupbosessize;
            this.G_ComSettings.Visible = false;

            this.G_RoomLocations.Location = p;
            this.G_RoomLocations.Size = groupbosessize;
            this.G_RoomLocations.Visible = false;

            this.G_touch.Location = p;
            this.G_touch.Size = groupbosessize;
            this.G_touch.Visible = false;
            this.btn_SaveLogAs.Visible = false;

            this.G_WebServer.Location = p;
            this.G_WebServer.Size = groupbosessize;
            this.G_WebServer.Visible = false;

            this.WebServerIPForm.Location = p;
            this.WebServerIPForm.Size = groupbosessize;
            this.WebServerIPForm.Visible = false;

            this.g_ModulesTags.Location = p;
            this.g_ModulesTags.Size = groupbosessize;
            // The module tag panel is placed at (20, 14) with size 442 by 343, inside the module
            // tags group box.
            this.panelModuleTagSetup.Location = new Point(20, 14);
            this.panelModuleTagSetup.Size = new System.Drawing.Size(442, 343);
            this.g_ModulesTags.Visible = false;

            this.G_FilterSettings.Location = p;
            this.G_FilterSettings.Size = groupbosessize;
            this.G_FilterSettings.Visible = false;

            this.G_FTPServer.Location = p;
            this.G_FTPServer.Size = groupbosessize;
            this.G_FTPServer.Visible = false;
        }

        public event HelpReguest helprequired;
    }
}
