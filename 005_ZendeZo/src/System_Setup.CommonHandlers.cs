using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZendeZo
{
    /// <summary>
    /// The part of the setup dialog that InitializeComponent (System_Setup.Designer.cs) wires and the
    /// other pieces call: field colouring, enter-to-next handlers, web server and DHCP handlers,
    /// captions, bus filter settings and path display.
    /// </summary>
    public partial class System_Setup
    {
        #region field colouring
        /// <summary>
        /// The field that gets the focus is coloured with EnterColor; on leaving it gets LeaveColor,
        /// or its default colour where the control has no transparent background.
        /// </summary>
        private void Commen_Enter(object sender, EventArgs e)
        {
            Control c = sender as Control;
            if (c != null) c.BackColor = EnterColor;
        }

        private void Commen_Leave(object sender, EventArgs e)
        {
            Control c = sender as Control;
            if (c == null) return;
            try { c.BackColor = LeaveColor; }
            catch (ArgumentException) { c.BackColor = Color.Empty; }
        }
        #endregion

        #region capture enter
        // Enter moves the focus to the next field instead of pressing [OK], as in the other pieces.
        private void NextOnEnter(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        private void IP1AddressWS_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }
        private void IP2AddressWS_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }
        private void IP3AddressWS_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }
        private void IP4AddressWS_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }
        private void NM1AddressWS_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }
        private void NM2AddressWS_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }
        private void NM3AddressWS_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }
        private void NM4AddressWS_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }
        private void GW1AddressWS_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }
        private void chk_TPCEnable_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }
        private void txt_IpPortNo_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }
        private void UserWebserver_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }
        private void PasswordWebserver_KeyDown(object sender, KeyEventArgs e) { NextOnEnter(e); }

        /// <summary>
        /// Escape on [OK] leaves the dialog as [Cancel] does.
        /// </summary>
        private void button_Ok_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) button_Cancel_Click(sender, e);
        }

        /// <summary>
        /// The web server login takes letters and digits only; backspace is let through.
        /// </summary>
        private void UserWebserver_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(e.KeyChar == (char)8 || char.IsLetterOrDigit(e.KeyChar));
        }

        private void PasswordWebserver_KeyPress(object sender, KeyPressEventArgs e)
        {
            UserWebserver_KeyPress(sender, e);
        }
        #endregion

        #region buttons and lists
        /// <summary>
        /// Leaves the dialog without storing anything.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void cBoxLanguageChanged(object sender, EventArgs e)
        {
            if (!UpdateinProgress)
                ProgramsettingChanged = true;
        }

        private void chk_UseReference_CheckedChanged(object sender, EventArgs e)
        {
            if (!UpdateinProgress)
                ProgramsettingChanged = true;
        }

        private void chkList_FunctionsWeb(object sender, EventArgs e)
        {
            if (!UpdateinProgress)
                FunctionWeb_Changed = true;
        }

        private void clkSelectAllFunctions(object sender, EventArgs e)
        {
            for (int i = 0; i < chkList_Functions.Items.Count; i++)
                chkList_Functions.SetItemChecked(i, true);
            FunctionWeb_Changed = true;
        }

        private void clkSelectNoneFunctions(object sender, EventArgs e)
        {
            for (int i = 0; i < chkList_Functions.Items.Count; i++)
                chkList_Functions.SetItemChecked(i, false);
            FunctionWeb_Changed = true;
        }

        /// <summary>
        /// With DHCP the controller gets its address from the network, so the fixed address,
        /// netmask and gateway fields are locked; the export check runs again.
        /// </summary>
        private void CheckedDHCPChanced(object sender, EventArgs e)
        {
            bool manual = !EnableDHCPcheckBox.Checked;
            foreach (TextBox tb in new TextBox[] { IPTextBox1, IPTextBox2, IPTextBox3, IPTextBox4,
                NetMaskTextBox1, NetMaskTextBox2, NetMaskTextBox3, NetMaskTextBox4,
                GatewayTextBox1, GatewayTextBox2, GatewayTextBox3, GatewayTextBox4 })
            {
                tb.Enabled = manual;
            }
            textBox_ValidateData(sender, e);
        }

        /// <summary>
        /// The label shows a shortened folder name; hovering shows the whole one.
        /// </summary>
        private void label_ProjetctFileFolder_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(label_ProjetctFileFolder, NewInf_ProjectFolder);
        }
        #endregion

        #region helpers
        /// <summary>
        /// Shortens a path for a label: up to 50 characters it is shown whole, longer paths keep
        /// their root and as many trailing folders as fit, joined by "...".
        /// </summary>
        private string LongFileName(string FileName)
        {
            const int MaxLength = 50;
            if (FileName == null || FileName.Length <= MaxLength) return FileName;
            string root = Path.GetPathRoot(FileName);
            string[] parts = FileName.Substring(root.Length).Split('\\', '/');
            string tail = parts[parts.Length - 1];
            for (int i = parts.Length - 2; i > 0; i--)
            {
                string longer = parts[i] + "\\" + tail;
                if (root.Length + 4 + longer.Length > MaxLength) break;
                tail = longer;
            }
            return root + "...\\" + tail;
        }

        /// <summary>
        /// The web server login is stored either complete or empty (an empty pair becomes
        /// admin/admin on save); [OK] is locked while only one of the two is filled.
        /// </summary>
        private void ValidateUserData()
        {
            bool userEmpty = textBox_username.Text.Length == 0;
            bool passwordEmpty = textBox_password.Text.Length == 0;
            button_Ok.Enabled = (userEmpty == passwordEmpty);
        }

        /// <summary>
        /// Shows the stored bus filters: a bus box is checked when its filter passes any channel,
        /// and the boxes of busses beyond the number of bus modules are disabled.
        /// </summary>
        private void setFilterSettings(int NoChannels, int NoBusModules)
        {
            bool oldUpdate = UpdateinProgress;
            UpdateinProgress = true;
            ckBoxIntBus.Checked = FilterPasses(myGlobalConfig.FilterBusInt);
            ckBoxBus1.Checked = FilterPasses(myGlobalConfig.FilterBus1);
            ckBoxBus2.Checked = FilterPasses(myGlobalConfig.FilterBus2);
            ckBoxBus3.Checked = FilterPasses(myGlobalConfig.FilterBus3);
            ckBoxBus1.Enabled = NoBusModules > 0;
            ckBoxBus2.Enabled = NoBusModules > 1;
            ckBoxBus3.Enabled = NoBusModules > 2;
            UpdateinProgress = oldUpdate;
        }

        private static bool FilterPasses(string Filter)
        {
            return Filter != null && Filter.Contains("1");
        }

        /// <summary>
        /// Sets the texts of the dialog from the selected language: every control's text is looked
        /// up under its name (the designer text is the default), then the status texts used by
        /// the controller tools and the tree.
        /// </summary>
        private void setLanguageCaptions()
        {
            SetCaptions(this.Controls);
            this.Text = LanguageHolder.GetText(ThisFormName, this.Text);
            s_GroupBoxUser = LanguageHolder.GetText("Setup_GroupBoxUser", Group_User.Text);
            s_GroupBoxInstaller = LanguageHolder.GetText("Setup_GroupBoxInstaller", "Installer");
            busString = LanguageHolder.GetText("Setup_Bus", "Bus");
            sTimeSetOk = LanguageHolder.GetText("Setup_TimeSetOk", "Time set");
            sTimeSetFailed = LanguageHolder.GetText("Setup_TimeSetFailed", "Time not set");
            sFwVersion = LanguageHolder.GetText("Setup_FwVersion", "Firmware version");
            sBootVersion = LanguageHolder.GetText("Setup_BootVersion", "Boot version");
            sBootLoadedOk = LanguageHolder.GetText("Setup_BootLoadedOk", "Boot file loaded");
            sBootLoadedError = LanguageHolder.GetText("Setup_BootLoadedError", "Boot file not loaded");
            sFwLoadedOk = LanguageHolder.GetText("Setup_FwLoadedOk", "Firmware loaded");
            sFwLoadedError = LanguageHolder.GetText("Setup_FwLoadedError", "Firmware not loaded");
            sBasicSetting = LanguageHolder.GetText("Setup_BasicSetting", "Basic settings");
            sDebugTool = LanguageHolder.GetText("Setup_DebugTool", "Controller tools");
            sToolVersion = LanguageHolder.GetText("Setup_ToolVersion", "Version");
        }

        private void SetCaptions(Control.ControlCollection Controls)
        {
            foreach (Control c in Controls)
            {
                if (!(c is TextBoxBase) && !(c is ComboBox) && !(c is NumericUpDown) && c.Text.Length > 0)
                    c.Text = LanguageHolder.GetText(c.Name, c.Text);
                SetCaptions(c.Controls);
            }
        }
        #endregion
    }
}
