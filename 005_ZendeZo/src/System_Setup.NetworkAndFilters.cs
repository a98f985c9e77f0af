/*
 * Event handlers for the setup form's network, filter, clock, FTP-key and user-settings controls,
 * with helpers that check, save and load their values. The four-box address fields are checked by
 * textBox_ValidateData through ParseAddressPart, which enables the button that writes
 * IPSettings.txt; that button re-checks each address with IsValidIP before writing it.
 * btnLoadOldSettings_Click feeds a settings file line by line into ParseUserSettingsLine, clearing
 * webServerDataToValidate while it does so, so validation stays off until every box is filled.
 * Most handlers only raise a change flag such as FilterOption_Changed or Project_Changed, and many
 * skip this while UpdateinProgress is set, so filling the form from code is not counted as a user
 * change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Windows.Forms.VisualStyles;
using ZendeZo.Communication;

namespace ZendeZo
{
	public partial class System_Setup : System.Windows.Forms.Form
	{

        /// <summary>
        /// Pressing Return moves focus forward to the next tab-stop control, wrapping after the
        /// last one, so the user can go through the address boxes without the mouse. The other
        /// *_KeyDown handlers below work the same way.
        /// </summary>
        private void GW2AddressWS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        private void GW3AddressWS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        private void GW4AddressWS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        private void DNS1AddressWS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        private void DNS2AddressWS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        private void DNS3AddressWS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        private void DNS4AddressWS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        /// <summary>
        /// Lets only the digits 0 to 9 and backspace (character 8) into an address box; every other
        /// key character is marked handled and never reaches the text.
        /// </summary>
        private void AddressWebserver_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (byte)8)
            {
                e.Handled = false;
            }
            else if ((e.KeyChar > '9') || (e.KeyChar < '0'))
            {
                e.Handled = true;
            }
        }

		private void SetManualDateTime(Object sender, System.EventArgs e)
		{
            // The flag is set, the button disabled and the wait cursor shown before the command is
            // issued; none of them is reset in this method.
            setManualTimeLabel = true;
            ManualSetControllerTime.Enabled = false;
            this.Cursor = global::System.Windows.Forms.Cursors.WaitCursor;		
			//---- first see is valid date and time
			CommWorker.manualDay = this.dateTimePicker1.Value.Day;
			CommWorker.manualMonth = this.dateTimePicker1.Value.Month;
			CommWorker.manualYears = this.dateTimePicker1.Value.Year;
			CommWorker.manualHour = (int)this.HourDataTime.Value;
			CommWorker.manualMinute = (int)this.MinuteDataTime.Value;
			// DayOfWeek is cast to its enum number, so Sunday gives 0 and Saturday gives 6.
			CommWorker.manualDayOfWeek = (int)this.dateTimePicker1.Value.DayOfWeek;
			// The static CommWorker fields are all filled before this flag is raised and the
			// command issued, so they already hold the chosen values when Set_CTRL_Time is queued.
			CommWorker.manualSetDateAndTime = true;
			this.myCommands.IssueCommand(ComandList.Set_CTRL_Time,"",false);

		}

		/// <summary>
		/// Writes IPSettings.txt to a folder the user picks, in five lines: the DHCP mode, then IP,
		/// netmask, gateway and DNS. An address is written only if IsValidIP accepts it; otherwise
		/// its line is 0.0.0.0.
		/// </summary>
		private void BrnCreateContrConfigFile_Click(object sender, System.EventArgs e)
		{
			string d1 = "";
			string d2 = "";
			string d3 = "";
			string d4 = "";
			string d5 = "";
			bool ip1 = false;
			bool ip2 = false;
			bool ip3 = false;
			bool ip4 = false;
			if (!this.EnableDHCPcheckBox.Checked)
			{
				d5 = "disableDHCP";
				if(!(this.IPTextBox1.Text.Equals("") && this.IPTextBox2.Text.Equals("") && this.IPTextBox3.Text.Equals("") && this.IPTextBox4.Text.Equals("")))
				{
					// Boxes are joined with dots as they are, so a partly filled address such as
					// 192, 168, empty, 1 becomes "192.168..1", which IsValidIP rejects for the
					// empty part.
					d1 = this.IPTextBox1.Text+'.'+this.IPTextBox2.Text+'.'+this.IPTextBox3.Text+'.'+IPTextBox4.Text;
					ip1 = IsValidIP(d1);
				
				}
				if(!(this.NetMaskTextBox1.Text.Equals("") && this.NetMaskTextBox2.Text.Equals("") && this.NetMaskTextBox3.Text.Equals("") && this.NetMaskTextBox4.Text.Equals("")))
				{
					d2 = this.NetMaskTextBox1.Text+'.'+this.NetMaskTextBox2.Text+'.'+this.NetMaskTextBox3.Text+'.'+this.NetMaskTextBox4.Text;
					ip2 = IsValidIP(d2);
				}
				if(!(this.GatewayTextBox1.Text.Equals("") && this.GatewayTextBox2.Text.Equals("") && this.GatewayTextBox3.Text.Equals("") && this.GatewayTextBox4.Text.Equals("")))
				{
					d3 = this.GatewayTextBox1.Text+'.'+this.GatewayTextBox2.Text+'.'+this.GatewayTextBox3.Text+'.'+this.GatewayTextBox4.Text;
					ip3 = IsValidIP(d3);
				}//if any part of address is fill
				if(!(this.DNSTextBox1.Text.Equals("") && this.DNSTextBox2.Text.Equals("") && this.DNSTextBox3.Text.Equals("") && this.DNSTextBox4.Text.Equals("")))
				{
					d4 = this.DNSTextBox1.Text+'.'+this.DNSTextBox2.Text+'.'+this.DNSTextBox3.Text+'.'+this.DNSTextBox4.Text;
					ip4 = IsValidIP(d4);
				};
			}
			else
			{
				d5 = "enableDHCP";
			}
			string Path2save = "";
			FolderBrowserDialog DirDialog = new FolderBrowserDialog();
			DirDialog.Description = "Chose Directory to save IPSettings file.";
			DialogResult result = DirDialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				try
				{
					Path2save = DirDialog.SelectedPath;
					// StreamWriter with only a path creates the file or overwrites an existing
					// IPSettings.txt in that folder.
					string thefile = Path2save+"\\IPSettings.txt";
					StreamWriter myStreamW = new StreamWriter(thefile);
					myStreamW.WriteLine(d5);
					if(ip1)myStreamW.WriteLine(d1);
					else myStreamW.WriteLine("0.0.0.0");
					if(ip2)myStreamW.WriteLine(d2);
					else myStreamW.WriteLine("0.0.0.0");
					if(ip3)myStreamW.WriteLine(d3);
					else myStreamW.WriteLine("0.0.0.0");
					if(ip4)myStreamW.WriteLine(d4);
					else myStreamW.WriteLine("0.0.0.0");
					myStreamW.Flush();
					myStreamW.Close();
					this.label24.Text = LanguageHolder.GetText( "w_s_FileCreatedLabel", "File IPSettings.txt created in");
					this.label24.Text += " "+Path2save;
					this.label24.Visible = true;
				}
				catch
				{
					// Any exception while opening or writing the file ends up here, so every
					// failure shows this access-denied text, whatever its real cause.
					this.label24.Text = LanguageHolder.GetText( "w_s_FileNotCreatedLabel", "Access denied on the directory: IPSettings.txt file can not be created.");
					this.label24.Visible = true;
				}

			}//file selected


		}
		
		public static bool IsValidIP(string addr) 
		{
			bool bIP =true;
			if (addr == null) return false;
			String [] vals = addr.Split('.');
			if(vals.Length != 4) { bIP =false; return bIP;}
			int intval = 0;
			for(int i =0; i < vals.Length;i++)
			{
				if(vals[i].Equals("")) { bIP =false; return bIP;}
				try
				{
					intval = Convert.ToInt32(vals[i]);
				}
				catch{ 
					intval =300;
				}
				if(intval > 255) {bIP =false; return bIP;}
			}
			return bIP;
		}

        /// <summary>
        /// Checks all sixteen address boxes and enables the IPSettings button only when their
        /// values pass. It does nothing while webServerDataToValidate is false, which is the case
        /// while a settings file is being loaded.
        /// </summary>
        private void textBox_ValidateData(Object sender, System.EventArgs e)
        {

            if (webServerDataToValidate)
            {
                // Slots 0 to 3 hold the IP, 4 to 7 the netmask, 8 to 11 the gateway and 12 to 15
                // the DNS. An empty box leaves its slot as it was before.
                if (!IPTextBox1.Text.Equals(""))
                    arrayToValidate[0] = ParseAddressPart(IPTextBox1.Text);
                if (!IPTextBox2.Text.Equals(""))
                    arrayToValidate[1] = ParseAddressPart(IPTextBox2.Text);
                if (!IPTextBox3.Text.Equals(""))
                    arrayToValidate[2] = ParseAddressPart(IPTextBox3.Text);
                if (!IPTextBox4.Text.Equals(""))
                    arrayToValidate[3] = ParseAddressPart(IPTextBox4.Text);

                if (!NetMaskTextBox1.Text.Equals(""))
                    arrayToValidate[4] = ParseAddressPart(NetMaskTextBox1.Text);
                if (!NetMaskTextBox2.Text.Equals(""))
                    arrayToValidate[5] = ParseAddressPart(NetMaskTextBox2.Text);
                if (!NetMaskTextBox3.Text.Equals(""))
                    arrayToValidate[6] = ParseAddressPart(NetMaskTextBox3.Text);
                if (!NetMaskTextBox4.Text.Equals(""))
                    arrayToValidate[7] = ParseAddressPart(NetMaskTextBox4.Text);

                if (!GatewayTextBox1.Text.Equals(""))
                    arrayToValidate[8] = ParseAddressPart(GatewayTextBox1.Text);
                if (!GatewayTextBox2.Text.Equals(""))
                    arrayToValidate[9] = ParseAddressPart(GatewayTextBox2.Text);
                if (!GatewayTextBox3.Text.Equals(""))
                    arrayToValidate[10] = ParseAddressPart(GatewayTextBox3.Text);
                if (!GatewayTextBox4.Text.Equals(""))
                    arrayToValidate[11] = ParseAddressPart(GatewayTextBox4.Text);

                if (!DNSTextBox1.Text.Equals(""))
                    arrayToValidate[12] = ParseAddressPart(DNSTextBox1.Text);
                if (!DNSTextBox2.Text.Equals(""))
                    arrayToValidate[13] = ParseAddressPart(DNSTextBox2.Text);
                if (!DNSTextBox3.Text.Equals(""))
                    arrayToValidate[14] = ParseAddressPart(DNSTextBox3.Text);
                if (!DNSTextBox4.Text.Equals(""))
                    arrayToValidate[15] = ParseAddressPart(DNSTextBox4.Text);

                bool AllFilled = true;
                // With static addressing, all IP and netmask boxes must be filled. Gateway and DNS
                // boxes may stay empty, because the file writer turns a missing address into
                // 0.0.0.0.
                if (!EnableDHCPcheckBox.Checked)
                {
                    if (IPTextBox1.Text.Equals("") ||
                    IPTextBox2.Text.Equals("") ||
                    IPTextBox3.Text.Equals("") ||
                    IPTextBox4.Text.Equals("") ||
                    NetMaskTextBox1.Text.Equals("") ||
                    NetMaskTextBox2.Text.Equals("") ||
                    NetMaskTextBox3.Text.Equals("") ||
                    NetMaskTextBox4.Text.Equals(""))
                    {
                        AllFilled = false;
                    }
                }

                bool[] correct = new bool[16];
                // Any stored part of 256 or more disables the button. For example, "300" in
                // IPTextBox1 gives arrayToValidate[0] = 300, so correct[0] is false and AllFilled
                // is false.
                for (int i = 0; i < arrayToValidate.Length; i++)
                {
                    correct[i] = (arrayToValidate[i] < 256);
                }

                for (int i = 0; i < correct.Length; i++)
                {
                    if (!correct[i])
                    {
                        AllFilled = false;
                    }
                }
                // With DHCP on, the button is enabled whatever the boxes hold, because the writer
                // ignores them in that mode.
                if (EnableDHCPcheckBox.Checked) AllFilled = true;
                BrnCreateContrConfigFile.Enabled = AllFilled;

            } //do this for addresses only		
        }


        // Text that cannot be parsed as Int32 gives int.MaxValue, so the < 256 test rejects it.
        private static int ParseAddressPart(string text)
        {
            int value;
            if (!int.TryParse(text, out value)) value = int.MaxValue;
            return value;
        }

		private void group_installer_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// CheckedChanged fires on the button being cleared as well as being checked, so only the
		/// checked one writes IsMultiFloors. A form refresh from code (UpdateinProgress) leaves the
		/// module setting alone.
		/// </summary>
		private void radioButton_House_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!UpdateinProgress)
			{
				if(RB_House.Checked == true)
				{
					myModules.IsMultiFloors=false;	
				}

			}
		}

		/// <summary>
		/// Works the same way as the house button, but sets IsMultiFloors to true.
		/// </summary>
		private void radioButton_Building_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!UpdateinProgress)
			{
				if(RB_Building.Checked == true)
				{
					myModules.IsMultiFloors=true;	
				}

			}
		}

		/// <summary>
		/// Counts the change only when the user made it, yet always looks up bus 0's data-link and
		/// light sync channels and passes them with checkedListBox0 to
		/// SetAndDisableReservedChannels, even during a form update.
		/// </summary>
		private void chkList_Filterchanged(object sender, System.EventArgs e)
		{
			if(!UpdateinProgress)
			{
            	FilterOption_Changed = true;   
			}

            int channel1 = myGlobalConfig.GetDataLinkSynch(0);
            int channel2 = myGlobalConfig.GetLightSynch(0);

            SetAndDisableReservedChannels(checkedListBox0,channel1,channel2);
		}

        /// <summary>
        /// Double-clicking a list passes that bus's two sync channels to
        /// SetAndDisableReservedChannels. The bus number given to GetDataLinkSynch and
        /// GetLightSynch matches the list: 0 for checkedListBox0, up to 3 for checkedListBox3.
        /// </summary>
        private void checkedListBox0_DoubleClick(object sender, EventArgs e)
        {
            int channel1 = myGlobalConfig.GetDataLinkSynch(0);
            int channel2 = myGlobalConfig.GetLightSynch(0);
            SetAndDisableReservedChannels(checkedListBox0, channel1, channel2);
        }

        private void SetAndDisableReservedChannels(CheckedListBox lst,int DisabledChannelSynk1,int DisabledChannelSynk2)
        {

        }

        private void checkedListBox1_DoubleClick(object sender, EventArgs e)
        {
            int channel1 = myGlobalConfig.GetDataLinkSynch(1);
            int channel2 = myGlobalConfig.GetLightSynch(1);
            SetAndDisableReservedChannels(checkedListBox1, channel1, channel2);
        }

        private void checkedListBox2_DoubleClick(object sender, EventArgs e)
        {
            int channel1 = myGlobalConfig.GetDataLinkSynch(2);
            int channel2 = myGlobalConfig.GetLightSynch(2);
            SetAndDisableReservedChannels(checkedListBox2, channel1, channel2);
        }

        private void checkedListBox3_DoubleClick(object sender, EventArgs e)
        {
            int channel1 = myGlobalConfig.GetDataLinkSynch(3);
            int channel2 = myGlobalConfig.GetLightSynch(3);
            SetAndDisableReservedChannels(checkedListBox3, channel1, channel2);
        }

        /// <summary>
        /// Works like chkList_Filterchanged for bus 0. The three handlers below do the same for
        /// buses 1, 2 and 3, each with its own list.
        /// </summary>
        private void chkList_Filterchanged0(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
            {
                FilterOption_Changed = true;
            }

            int channel1 = myGlobalConfig.GetDataLinkSynch(0);
            int channel2 = myGlobalConfig.GetLightSynch(0);

            SetAndDisableReservedChannels(checkedListBox0, channel1, channel2);
        }

        private void chkList_Filterchanged1(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
            {
                FilterOption_Changed = true;
            }

            int channel1 = myGlobalConfig.GetDataLinkSynch(1);
            int channel2 = myGlobalConfig.GetLightSynch(1);

            SetAndDisableReservedChannels(checkedListBox1, channel1, channel2);
        }

        private void chkList_FilterchangedchkList_Filterchanged2(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
            {
                FilterOption_Changed = true;
            }

            int channel1 = myGlobalConfig.GetDataLinkSynch(2);
            int channel2 = myGlobalConfig.GetLightSynch(2);

            SetAndDisableReservedChannels(checkedListBox2, channel1, channel2);
        }

        private void hkList_FilterchangedchkList_Filterchanged3(object sender, System.EventArgs e)
        {
            if (!UpdateinProgress)
            {
                FilterOption_Changed = true;
            }

            int channel1 = myGlobalConfig.GetDataLinkSynch(3);
            int channel2 = myGlobalConfig.GetLightSynch(3);

            SetAndDisableReservedChannels(checkedListBox3, channel1, channel2);
        }

		/// <summary>
		/// Timer tick that hides the time-set confirmation marks. The timer is stopped when either
		/// mark was visible; if neither was, it keeps running.
		/// </summary>
		private void timerDisableLabel(Object sender, System.EventArgs e)
		{
			if(chk_TimeSet.Visible == true)
			{
				chk_TimeSet.Visible = false;
				timer1.Stop();
			}
			if(chk_ManualTimeSet.Visible == true)
			{
				chk_ManualTimeSet.Visible = false;
				timer1.Stop();
			}
		}


        /// <summary>
        /// Loads a saved settings file chosen by the user, starting in the program folder with
        /// ConfigSettings.txt suggested, and applies each line through ParseUserSettingsLine.
        /// </summary>
        private void btnLoadOldSettings_Click(object sender, EventArgs e)
        {
            try
            {
                //should read settings from local file and update accordingly
                openFileDialog1.InitialDirectory = Program.StartUpPath;
                openFileDialog1.FileName = "ConfigSettings.txt";
                openFileDialog1.Filter = "ConfigSettings|*.txt";
                openFileDialog1.Title = LanguageHolder.GetText("btn_loadSettings", "Load Settings");
                DialogResult UserAction = openFileDialog1.ShowDialog();
                if (UserAction == DialogResult.OK)
                {
                    // Validation is switched off while the lines fill the address boxes one by
                    // one, then switched back on once the whole file has been read.
                    webServerDataToValidate = false;
                    StreamReader myStreamR = new StreamReader(openFileDialog1.FileName);
                    while (myStreamR.EndOfStream == false)
                    {
                        string tmp = myStreamR.ReadLine();
                        ParseUserSettingsLine(tmp);
                    }
                    myStreamR.Close();
                    webServerDataToValidate = true;
                }
            }
            catch { }
        
        }

        /// <summary>
        /// Applies one "Key=Value" line to the form. Only the text between the first and second '='
        /// is used as the value, and a line whose key matches no case is ignored.
        /// </summary>
        private void ParseUserSettingsLine(string strLine)
        {
            string Thestring = strLine;
            string[] words = Thestring.Split('=');

            // A known key with no '=' after it has no words[1], so the case throws and the
            // caller's catch stops the load.
            switch (words[0])
            {
                case ("LoadLastSaveProject"):
                    {
                        // Only the exact text "True" checks the box; "true", "1" or anything else
                        // clears it. The other yes/no keys below work the same way.
                        if (words[1].Equals("True")) this.chk_ReloadFileOnStart.Checked = true;
                        else chk_ReloadFileOnStart.Checked = false;
                        break;
                    }
                case ("ShowGraphicsModuleAndSignal"):
                    {
                        if (words[1].Equals("True")) this.chk_ViewGrapic.Checked = true;
                        else chk_ViewGrapic.Checked = false;
                        break;
                    }
                case ("ModuleReferences"):
                    {
                        if (words[1].Equals("True")) this.chk_UseReference.Checked = true;
                        else chk_UseReference.Checked = false;
                        break;
                    }
                case ("WellComeScreen"):
                    {
                        if (words[1].Equals("True")) this.chk_ShowWelcome.Checked = true;
                        else chk_ShowWelcome.Checked = false;
                        break;
                    }
                case ("ApplyRender"):
                    {
                        if (words[1].Equals("True")) this.chk_VistaRender.Checked = true;
                        else chk_VistaRender.Checked = false;
                        break;
                    }
                case ("Language"):
                    {
                        // The value is compared with each of the seven supportedLanguages entries.
                        // If none matches, the combo box keeps its current selection.
                        if (words[1].Equals(supportedLanguages[0]))
                        {
                            this.combo_Language.SelectedItem = supportedLanguages[0];
                        }

                        if (words[1].Equals(supportedLanguages[1]))
                        {
                            this.combo_Language.SelectedItem = supportedLanguages[1];
                        }

                        if (words[1].Equals(supportedLanguages[2]))
                        {
                            this.combo_Language.SelectedItem = supportedLanguages[2];
                        }

                        if (words[1].Equals(supportedLanguages[3]))
                        {
                            this.combo_Language.SelectedItem = supportedLanguages[3];
                        }

                        if (words[1].Equals(supportedLanguages[4]))
                        {
                            this.combo_Language.SelectedItem = supportedLanguages[4];
                        }

                        if (words[1].Equals(supportedLanguages[5]))
                        {
                            this.combo_Language.SelectedItem = supportedLanguages[5];
                        }

                        if (words[1].Equals(supportedLanguages[6]))
                        {
                            this.combo_Language.SelectedItem = supportedLanguages[6];
                        }

                        break;
                    }
                case ("UName"):
                    {
                        string value = words[1];
                        this.txt_installer_Name.Text = value;
                        this.CurrentInf.Installer.Name = value;
                        break;
                    }
                case ("UAddress"):
                    {
                        // The chained assignment puts the same value in the text box and in
                        // CurrentInf.Installer, keeping the two in step. The U* cases below all do
                        // this.
                        this.CurrentInf.Installer.Address = this.txt_installer_Address.Text = words[1];
                        break;
                    }
                case ("UPostal"):
                    {
                        this.CurrentInf.Installer.Postal = this.txt_installer_Postal.Text = words[1];
                        break;
                    }
                case ("UCity"):
                    {
                        this.CurrentInf.Installer.City = this.txt_installer_City.Text = words[1];
                        break;
                    }
                case ("UCountry"):
                    {
                        this.CurrentInf.Installer.Country = this.txt_installer_Country.Text = words[1];
                        break;
                    }
                case ("UPhone"):
                    {
                        this.CurrentInf.Installer.Phone = this.txt_installer_Phone.Text = words[1];
                        break;
                    }
                case ("UEmail"):
                    {
                        this.CurrentInf.Installer.eMail = this.txt_installer_eMail.Text = words[1];
                        break;
                    }
                case ("UWebPage"):
                    {
                        this.CurrentInf.Installer.WebPage = this.txt_installer_www.Text = words[1];
                        break;
                    }
                case ("UContactPerson"):
                    {
                        this.CurrentInf.Installer.ContactPerson = this.txt_installer_Contact.Text = words[1];
                        break;
                    }
                case ("UOrder"):
                    {
                        this.CurrentInf.Installer.OrderInfo = this.txt_installer_OrderInfo.Text = words[1];
                        break;
                    }
                case ("DefineRoom"):
                    {
                        // A saved list is stored on one line with '|' between entries. Changing
                        // each '|' to CRLF gives one room per line in the text box, so
                        // "Kitchen|Hall" shows as two lines. DefineLocation works the same way.
                        words[1] = words[1].Replace("|", "\r\n");
                        this.txt_Rooms.Text = words[1];
                        break;
                    }
                case ("DefineLocation"):
                    {
                        words[1] = words[1].Replace("|", "\r\n");
                        this.txt_Locations.Text = words[1];
                        break;
                    }
                case ("Dhcp"):
                    {
                        if (words[1].Equals("True")) this.EnableDHCPcheckBox.Checked = true;
                        else EnableDHCPcheckBox.Checked = false;
                        break;
                    }
                case ("IP"):
                    {
                        string IP = words[1];
                        // The value must split into at least four dot-separated parts; with fewer,
                        // indexing throws and the rest of the file is not loaded. Parts go into
                        // the boxes without any range check. Netmask, Gateway and DNS work the
                        // same way.
                        string[] ipBytes = IP.Split('.');
                        this.IPTextBox1.Text = ipBytes[0];
                        this.IPTextBox2.Text = ipBytes[1];
                        this.IPTextBox3.Text = ipBytes[2];
                        this.IPTextBox4.Text = ipBytes[3];
                        break;
                    }
                case ("Netmask"):
                    {
                        string Net = words[1];
                        string[] netBytes = Net.Split('.');
                        this.NetMaskTextBox1.Text = netBytes[0];
                        this.NetMaskTextBox2.Text = netBytes[1];
                        this.NetMaskTextBox3.Text = netBytes[2];
                        this.NetMaskTextBox4.Text = netBytes[3];
                        break;
                    }
                case ("Gateway"):
                    {
                        string GW = words[1];
                        string[] gatewayBytes = GW.Split('.');
                        this.GatewayTextBox1.Text = gatewayBytes[0];
                        this.GatewayTextBox2.Text = gatewayBytes[1];
                        this.GatewayTextBox3.Text = gatewayBytes[2];
                        this.GatewayTextBox4.Text = gatewayBytes[3];
                        break;
                    }
                case ("DNS"):
                    {
                        string dns = words[1];
                        string[] dnsBytes = dns.Split('.');
                        this.DNSTextBox1.Text = dnsBytes[0];
                        this.DNSTextBox2.Text = dnsBytes[1];
                        this.DNSTextBox3.Text = dnsBytes[2];
                        this.DNSTextBox4.Text = dnsBytes[3];
                        break;
                    }
                case ("Tags"):
                    {
                        string[] values = words[1].Split(',');
                        // At least 28 comma-separated values are needed. With fewer, no tag
                        // setting changes, and any values after the 28th are ignored. Values map
                        // to the Settings.Default tags by position, so their order in the file
                        // must match this list.
                        if (values.Length >= 28)
                        {
                            ZendeZo.Properties.Settings.Default.Switch = values[0];
                            ZendeZo.Properties.Settings.Default.Pir = values[1];
                            ZendeZo.Properties.Settings.Default.Remote = values[2];
                            ZendeZo.Properties.Settings.Default.Ir = values[3];
                            ZendeZo.Properties.Settings.Default.TempDisplay = values[4];
                            ZendeZo.Properties.Settings.Default.TempSensor = values[5];
                            ZendeZo.Properties.Settings.Default.Thermostat = values[6];
                            ZendeZo.Properties.Settings.Default.HumSensor = values[7];
                            ZendeZo.Properties.Settings.Default.LuxSensor = values[8];
                            ZendeZo.Properties.Settings.Default.Keypad = values[9];
                            ZendeZo.Properties.Settings.Default.SmokeDetector = values[10];
                            ZendeZo.Properties.Settings.Default.SmokeSensor = values[11];
                            ZendeZo.Properties.Settings.Default.WaterSensor = values[12];
                            ZendeZo.Properties.Settings.Default.MegnetSensor = values[13];
                            ZendeZo.Properties.Settings.Default.InductiveSensor = values[14];
                            ZendeZo.Properties.Settings.Default.AlarmTransmitter = values[15];
                            ZendeZo.Properties.Settings.Default.RelayModule = values[16];
                            ZendeZo.Properties.Settings.Default.FingerModule = values[17];
                            ZendeZo.Properties.Settings.Default.InputModule = values[18];
                            ZendeZo.Properties.Settings.Default.IOModule = values[19];
                            ZendeZo.Properties.Settings.Default.RollerblindModule = values[20];
                            ZendeZo.Properties.Settings.Default.Dimmer = values[21];
                            ZendeZo.Properties.Settings.Default.TriacModule = values[22];
                            ZendeZo.Properties.Settings.Default.ConstLightDimmer = values[23];
                            ZendeZo.Properties.Settings.Default.Dimmer110 = values[24];
                            ZendeZo.Properties.Settings.Default.WirelessBase = values[25];
                            ZendeZo.Properties.Settings.Default.WindSensor = values[26];
                            ZendeZo.Properties.Settings.Default.Touchscreen = values[27];
                        }
                        break;
                    }
            }

        
        }

        /// <summary>
        /// Marks the FTP key as changed unless the form is being updated from code. A key shorter
        /// than 8 characters shows the error image and disables OK and both key-file buttons, so a
        /// 7-character key blocks them and the 8th character enables them again.
        /// </summary>
        private void FTPServerKey_TextChanged(object sender, EventArgs e)
        {
            if (!UpdateinProgress)
            {
                FtpServer_Changed = true;
            }
            if (FTPServerKey.Text.Length < 8)
            {
                this.KeyErrorImg.Visible = true;
                button_Ok.Enabled = false;
                this.btnGenDownKey.Enabled = false;
                this.btnGenUpKey.Enabled = false;
            }
            else
            {
                KeyErrorImg.Visible = false;
                button_Ok.Enabled = true;
                this.btnGenDownKey.Enabled = true;
                this.btnGenUpKey.Enabled = true;
            }
        }

        private void FTPServerKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        /// <summary>
        /// Blocks typing '&lt;' and '&gt;' in the key; text pasted in is not checked here.
        /// </summary>
        private void FTPServerKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '<') || (e.KeyChar == '>'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Writes the current FTP key as one line to FTPKey.txt in the chosen folder, replacing any
        /// existing file. Any write failure shows the access-denied text in label26.
        /// </summary>
        private void btnGenKey_Click(object sender, EventArgs e)
        {
            string Path2save = "";
            FolderBrowserDialog DirDialog = new FolderBrowserDialog();
            DirDialog.Description = "Chose Directory to save FTPKey file.";
            DialogResult result = DirDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    Path2save = DirDialog.SelectedPath;
                    string thefile = Path2save + "\\FTPKey.txt";
                    StreamWriter myStreamW = new StreamWriter(thefile);
                    myStreamW.WriteLine(this.FTPServerKey.Text);
                    myStreamW.Flush();
                    myStreamW.Close();
                    this.label26.Text = LanguageHolder.GetText("FTP_s_FileCreatedLabel", "File FTPKey.txt created in");
                    this.label26.Text += " " + Path2save;
                    this.label26.Visible = true;
                }
                catch
                {
                    this.label26.Text = LanguageHolder.GetText("FTP_s_FileNotCreatedLabel", "Access denied on the directory: FTPKey.txt file can not be created.");
                    this.label26.Visible = true;
                }
            }//file selected
        }

        /// <summary>
        /// Works like btnGenKey_Click but writes FTPKeyUP.txt and uses the *UP text keys. Both
        /// methods report in label26, so the last one run decides what it shows.
        /// </summary>
        private void btnGenUpKey_Click(object sender, EventArgs e)
        {
            string Path2save = "";
            FolderBrowserDialog DirDialog = new FolderBrowserDialog();
            DirDialog.Description = "Chose Directory to save FTPKey file.";
            DialogResult result = DirDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    Path2save = DirDialog.SelectedPath;
                    string thefile = Path2save + "\\FTPKeyUP.txt";
                    StreamWriter myStreamW = new StreamWriter(thefile);
                    myStreamW.WriteLine(this.FTPServerKey.Text);
                    myStreamW.Flush();
                    myStreamW.Close();
                    this.label26.Text = LanguageHolder.GetText("FTP_s_FileCreatedLabelUP", "File FTPKeyUP.txt created in");
                    this.label26.Text += " " + Path2save;
                    this.label26.Visible = true;
                }
                catch
                {
                    this.label26.Text = LanguageHolder.GetText("FTP_s_FileNotCreatedLabelUP", "Access denied on the directory: FTPKeyUP.txt file can not be created.");
                    this.label26.Visible = true;
                }
            }//file selected
        }


        /// <summary>
        /// These bus check boxes set FilterOption_Changed with no UpdateinProgress check, so
        /// changes made from code count too.
        /// </summary>
        private void ckBoxIntBus_CheckedChanged(object sender, EventArgs e)
        {
            FilterOption_Changed = true;
        }

        private void ckBoxBus1_CheckedChanged(object sender, EventArgs e)
        {
            FilterOption_Changed = true;
        }

        private void ckBoxBus2_CheckedChanged(object sender, EventArgs e)
        {
            FilterOption_Changed = true;
        }

        private void ckBoxBus3_CheckedChanged(object sender, EventArgs e)
        {
            FilterOption_Changed = true;
        }

        /// <summary>
        /// Only a change made by the user counts as a project change; setting the box from code
        /// during an update does not.
        /// </summary>
        private void chk_AutoAdressAll_CheckedChanged(object sender, EventArgs e)
        {
            if (!UpdateinProgress)
            {
                Project_Changed = true;
            }
        }

        private void txt_ModuleChanged(object sender, EventArgs e)
        {
            if (!UpdateinProgress)
            {
                ModuleTag_Canged = true;
            }
        }

        /// <summary>
        /// Opens the style editor as a modal dialog with the current style codes, then copies its
        /// newStyle result back into the text box.
        /// </summary>
        private void buttonShowStyle_Click(object sender, EventArgs e)
        {
            string StyleCodes = this.textBoxWebStyle.Text;
            ZendeZo.ProgramSettings.WebStyleEntry newStyle = new ZendeZo.ProgramSettings.WebStyleEntry(StyleCodes);
            newStyle.ShowDialog();
            this.textBoxWebStyle.Text = newStyle.newStyle;
            // The web server block saves every web server field, the style with them.
            if (newStyle.newStyle != StyleCodes) UserWeb_Changed = true;

        }

        /// <summary>
        /// The chained assignment makes the country combo box visible and sets
        /// UpdateInternetDateTime both from the check box. When the combo box appears, its
        /// selection is reset to the first entry.
        /// </summary>
        private void checkBoxInternetDateSync_CheckedChanged(object sender, EventArgs e)
        {
            DateTimeSegulation_Changed = true;
            this.comboBoxSelectCountryInternet.Visible = myGlobalConfig.UpdateInternetDateTime = this.checkBoxInternetDateSync.Checked;
            if (comboBoxSelectCountryInternet.Visible)
            {
                comboBoxSelectCountryInternet.SelectedIndex = 0;
            }
        }

        private void comboBoxSelectCountryInternet_SelectedIndexChanged(object sender, EventArgs e)
        {
            DateTimeSegulation_Changed = true;
        }

        /// <summary>
        /// Blocks '&lt;', '&gt;' and space while typing module text.
        /// </summary>
        private void textBoxModule1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '<') || (e.KeyChar == '>') || (e.KeyChar == ' '))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The setter stores the new action first, so SetFormForAction lays out the form for the
        /// new value, not the old one.
        /// </summary>
        public ToDo WhatToDo//used to set the form to diferent layouts
		{
			get {return Action;}
			set
			{
				Action = value;
				SetFormForAction();
			}
		}

		/// <summary>
		/// Read-only; it returns GlobalSettingsChanged so the caller knows whether the global data
		/// must be saved again.
		/// </summary>
		public bool changed//to know if some data has changed, global data must be resaved
		{
			get{return  GlobalSettingsChanged; }
		}

        /// <summary>
        /// Owned components are disposed only when disposing is true, meaning Dispose was called
        /// from code. The base form is always disposed as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
	}
}
