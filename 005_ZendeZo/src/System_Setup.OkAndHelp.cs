/*
 * Handles the Help and OK buttons of the setup dialog. Help picks a help topic key from the
 * current Action and invokes ao with it. OK works through sections of the form: for each section
 * whose change flag is set, it copies control values into myGlobalConfig or CurrentInf and clears
 * the flag, checks two port numbers, and then saves the settings. The form closes only when both
 * ports are valid. Every OK press also rewrites ConfigSettings.txt with key=value lines built from
 * the controls and from the preferred tag settings.
 */
#region Using directives
using System;
using System.IO;
using System.Windows.Forms;
#endregion

namespace ZendeZo
{
	public partial class System_Setup : System.Windows.Forms.Form
	{
		//BUTTON_HELP_CLICK
		/// <summary>
		/// Redirects me to the helpfile of the comments visible presently in the window.
		/// The names must be changed if the helpfiles is expanded with further paragrafs
		/// </summary>
		private void button_help_Click(object sender, System.EventArgs e)
		{
			// An empty string means no topic. Any Action value not listed in the switch leaves it
			// empty, so the click then does nothing.
			string Command = "";
			switch(Action)
			{
				case ToDo.SetupNewProjectGlobals:
					Command = "setup_ProjetGlobal";
					break;
				case ToDo.SetupTouch: 
					Command = "setup_TouchScreen";
					break;
				case ToDo.Modify_GroupRoomLocations:
					Command = "setup_Rooms";
					break;
				case ToDo.EditUser: 
					Command = "setup_UserInfo";
					break;
				case ToDo.EditInstaller: 
					Command = "setup_InstallerInfo";
					break;
				case ToDo.ProgramSetting: 
					Command = "setup_ProgramSetting";
					break;
				case ToDo.SetUpComPorts: 
					Command = "setup_ComPort";
					break;
				case ToDo.Modify_GroupProject: 
					Command = "setup_Project";
					break;
				case ToDo.ControllerTimeFirmware: 
					Command = "Tool_Firmware";
					break;
				case ToDo.ControllerLog: 
					Command = "Tool_Logs";
					break;
                case ToDo.WebServerIPSetup:
                    Command = "ControllerIPSetup";
                    break;
                case ToDo.WebServerSetup:
                    Command = "WebServerSettings";
                    break;
				case ToDo.FilterSetup:
					Command = "filterSettings";
					break;
				case ToDo.FTPServerSetup:
					Command = "FTPServerSettings";
					break;
				case ToDo.ModuleTagSetup:
					Command = "ModuleTagSetup";
					break;

			}
			// Invoked only when a topic was chosen and ao is set.
			if(	(Command!="") && (ao!=null) ) { ao.Invoke(Command); }
		}

		//IO_ID_RANGES_OK_CLICK
		/// <summary>
		/// Check for allowed Bus Mudules values, and prevents OK of wrong values to be chooesd
		/// </summary>
		private void button_Ok_Click(object sender, System.EventArgs e)
		{
			// Records a failed port check. When true, the form stays open so the user can correct
			// the field marked in red.
			bool ToShowFrame = false;
			// Clears the red marks and hides label24 from an earlier failed attempt before
			// checking again.
			txt_TouchIpStart.ForeColor = System.Drawing.Color.Black;
			txt_IpPortNo.ForeColor = System.Drawing.Color.Black;
			label24.Visible = false;

			// The date sync setting is saved here on its own, so it is stored even when none of
			// the project flags below are set.
			if(DateTimeSegulation_Changed)
			{
				DateTimeSegulation_Changed = false;
				if(checkBoxInternetDateSync.Checked)
				{
					myGlobalConfig.UpdateInternetDateTime = true;
					// The stored value is the combo index minus 12. For example, index 14 stores 2
					// and index 0 stores -12.
					myGlobalConfig.InternetSyncDateTime = comboBoxSelectCountryInternet.SelectedIndex - 12;
				}
				else
				{
					// Resets the combo to index 0 so that the display matches the stored -12.
					comboBoxSelectCountryInternet.SelectedIndex = 0;
					myGlobalConfig.UpdateInternetDateTime = false;
					myGlobalConfig.InternetSyncDateTime = -12;
				}
			}

			//------PROJECT/COM/ SAVE ------------------//
			if(Project_Changed || ModBus_Changed || Touch_Changed )
			{
				myGlobalConfig.NoBusModules = cbo_NoExtBus.SelectedIndex;
                // Maps the combo index to a channel count in steps of 16. Index n from 0 to 5
                // gives 16*(n+1), so index 3 gives 64. Any other index, including -1 for no
                // selection, gives 128.
                switch (cbo_NoBusIo.SelectedIndex)
                {
                    case 0: myGlobalConfig.NoChannels = 16;
                        break;
                    case 1: myGlobalConfig.NoChannels = 32;
                        break;
                    case 2: myGlobalConfig.NoChannels = 48;
                        break;
                    case 3: myGlobalConfig.NoChannels = 64;
                        break;
                    case 4: myGlobalConfig.NoChannels = 80;
                        break;
                    case 5: myGlobalConfig.NoChannels = 96;
                        break;
                    default: myGlobalConfig.NoChannels = 128;
                        break;
                }
                // myBusIos receives the same channel count that was just stored in the config.
                myBusIos.ChangeNoChannels = myGlobalConfig.NoChannels;
				myGlobalConfig.GSMmodem = chk_GSM.Checked;
				
				// Repeats the date sync save, so a project save also stores it even when
				// DateTimeSegulation_Changed was not set.
				if(checkBoxInternetDateSync.Checked)
				{
					myGlobalConfig.UpdateInternetDateTime = true;
					myGlobalConfig.InternetSyncDateTime = comboBoxSelectCountryInternet.SelectedIndex - 12;
				}
				else
				{
					comboBoxSelectCountryInternet.SelectedIndex = 0;
					myGlobalConfig.UpdateInternetDateTime = false;
					myGlobalConfig.InternetSyncDateTime = -12;
				}

				myGlobalConfig.DayLightSave = chk_DayLightSave.Checked;
				myGlobalConfig.Description = T_ProjectDescription.Text;

				myGlobalConfig.AutoAdressing = this.Rb_AdrModeAuto.Checked;
				// The four combo indexes are passed in the order 0 to 3.
				myGlobalConfig.PresetDataLinkSynch((cbo_DataL0.SelectedIndex),
															(cbo_DataL1.SelectedIndex),
															(cbo_DataL2.SelectedIndex),
															(cbo_DataL3.SelectedIndex));
				myGlobalConfig.PresetLightSynch((cbo_LightS_0.SelectedIndex),
													   (cbo_LightS_1.SelectedIndex),
													   (cbo_LightS_2.SelectedIndex),
													   (cbo_LightS_3.SelectedIndex));
				myGlobalConfig.AutoAdressModules		= chk_AutoAdressModules.Checked;
				myGlobalConfig.AutoAdressAll			= chk_AutoAdressAll.Checked;

				// The NumericUpDown values are decimals, so the cast to int drops any fraction.
				myGlobalConfig.ModBusId					= (int)this.num_ModbusId0.Value;
				myGlobalConfig.ModBusId1				= (int)this.num_ModbusId1.Value;
				myGlobalConfig.ModBusId2				= (int)this.num_ModbusId2.Value;
				myGlobalConfig.ModBusId3				= (int)this.num_ModbusId3.Value;
				myGlobalConfig.ComTimeOut				= (int)num_TimeOut.Value;
				myGlobalConfig.ClearDataOnTimeout		= chk_EraseOnTimeout.Checked;
	
				// Runs only when a baud rate is selected. If the item is not a string, the cast
				// throws and the empty catch swallows it, so BaudRate keeps its previous value.
				if(cbo_Baudrate.SelectedIndex >=0)
				{
					try
					{
						myGlobalConfig.BaudRate = (string)cbo_Baudrate.SelectedItem;
					}
					catch
					{
					}
				}
				myGlobalConfig.M_232Modbus = chk_232Enable.Checked;
				myGlobalConfig.TcpModbus = this.chk_TPCEnable.Checked;

				int PortNumber;
				// TryParse leaves PortNumber at 0 when the text is empty or not a number, so such
				// text fails the range check. Only 1 to 65534 is accepted: "502" passes, while
				// "abc", "0" and "65535" fail.
				int.TryParse(txt_IpPortNo.Text, out PortNumber);
				if((PortNumber > 0)&&(PortNumber<65535))
				{
					myGlobalConfig.IpPortNumber = PortNumber;
				}
				else
				{
					// On a bad port, the com settings group is brought to the front, the field is
					// marked red and its text selected. IpPortNumber keeps its old value.
					G_ComSettings.BringToFront();
					this.G_ComSettings.Visible = true;
					txt_IpPortNo.ForeColor = System.Drawing.Color.Red;
					txt_IpPortNo.SelectAll();
					ToShowFrame = true;
				}

				//----------------------------touch--------------------------

				myGlobalConfig.SaveTouchOnSd			= Chk_StoreOnSd.Checked;

				// Reuses PortNumber with the same range check for the touch start port. When it
				// passes, NextTouchPort is reset to the start port as well.
				int.TryParse(txt_TouchIpStart.Text, out PortNumber);
				if((PortNumber > 0)&&(PortNumber<65535))
				{
					myGlobalConfig.TouchStartPort = PortNumber;
					myGlobalConfig.NextTouchPort  = PortNumber;
				}
				else
				{
					G_touch.BringToFront();
					this.G_touch.Visible = true;
					txt_TouchIpStart.ForeColor = System.Drawing.Color.Red;
					txt_TouchIpStart.SelectAll();
					ToShowFrame  = true;
				}
				// The flags are cleared and GlobalSettingsChanged is set even when a port was
				// rejected. All other values in this section have already been stored.
				GlobalSettingsChanged	= true;
				Project_Changed			= false;
				ModBus_Changed			= false;
				Touch_Changed			= false;
				// For a new project, an update message is dispatched through _cDisp.
				if(StartForm.isNewProject)
					this._cDisp.DispatchCustomMessage(Common.CustomDispatchedMessage.GetUpdateMessage());
			}

			//------------SAVE USER INFO//
			if(UserInfoChanged || myGlobalConfig.NewProject)
			{
				// Also runs whenever myGlobalConfig.NewProject is true, so a new project stores
				// the user info even if it was not edited.
				GlobalSettingsChanged	= true;
				CurrentInf.UserInfo.Name			= textBox_Name.Text;
				CurrentInf.UserInfo.Address			= textBox_address.Text;
				CurrentInf.UserInfo.Postal			= textBox_Postal.Text;
				CurrentInf.UserInfo.City			= textBox_City.Text;
				CurrentInf.UserInfo.Country			= textBox_Country.Text;
				CurrentInf.UserInfo.Phone			= textBox_Phone.Text;
				CurrentInf.UserInfo.eMail			= textBox_eMail.Text;
				CurrentInf.UserInfo.WebPage			= textBox_WWW.Text;
				CurrentInf.UserInfo.ContactPerson	= textBox_Contact.Text;
				CurrentInf.UserInfo.OrderInfo		= textBox_Order.Text;

				// The user fields are turned into a StringCollection by Convert, and that
				// collection is what goes into the global config.
				System.Collections.Specialized.StringCollection st = CurrentInf.UserInfo.Convert(CurrentInf.UserInfo);
				myGlobalConfig.sUserInformation = st;
			}


			if(FilterOption_Changed)
			{
				// GlobalSettingsChanged is set after setFilterChanged. FilterOption_Changed is not
				// cleared here.
				setFilterChanged();
				GlobalSettingsChanged = true;
			}

			if(FtpServer_Changed)
			{
				// An empty key is replaced by the default value, which is also written back into
				// the textbox.
				if(FTPServerKey.Text == "")FTPServerKey.Text = "zendezo";
				myGlobalConfig.FTPServerKey = FTPServerKey.Text;
				GlobalSettingsChanged = true;
				FtpServer_Changed = false;
			}

			//-----------WEBSERVER SAVE------------//	
			if(UserWeb_Changed || PasswordWeb_Changed || FunctionWeb_Changed||FunctionWebLanguage_Changed)
			{
				// The leading comma lets every id be wrapped in commas, so Contains(",id,") finds
				// duplicates without matching part of another id, such as 1 inside 12.
				string Functions = ",";
				int Sortinglevel = 0;

				// Defaults are filled in only when both fields are empty. If only one is empty,
				// both are saved as they are.
				if((textBox_password.Text == "") && (textBox_username.Text == ""))
				{
					textBox_password.Text = "admin";
					textBox_username.Text  = "admin";
				}
				ConfigLoader.FunctionConfig FunceConfig = ConfigLoader.FunctionConfig.GetInstance();

				myGlobalConfig.WebServerPassword						= textBox_password.Text;
				myGlobalConfig.WebServerUsername						= textBox_username.Text;
				myGlobalConfig.WebStyle									= textBoxWebStyle.Text;
				Sortinglevel											= this.comboBoxWsLanguage.SelectedIndex;

				Sortinglevel											= this.comboBoxWsLanguage.SelectedIndex;

				// The language is saved only when the short-name list exists and an item is
				// selected. Otherwise WebServerLanguage keeps its old value.
				if((this.webServerLanguagesShort != null) && (Sortinglevel >= 0) && (Sortinglevel <= this.webServerLanguagesShort.Length))
				{
					myGlobalConfig.WebServerLanguage					= webServerLanguagesShort[Sortinglevel];
				}


				int tellFunctions = 0;
				int countFunctions = 0;

				// For each checked item, every known function is searched for a name equal to the
				// item. Each matching FunctionId is appended once.
				for(tellFunctions = 0; tellFunctions < chkList_Functions.Items.Count;tellFunctions++)
				{
					if(chkList_Functions.GetItemChecked(tellFunctions))
					{
						for(countFunctions = 0; countFunctions <  FunceConfig.ListOfFuntions.Count; countFunctions++)
						{
							if(FunceConfig.ListOfFuntions[countFunctions].FunctionName.Equals(chkList_Functions.Items[tellFunctions]))
							{
								if(!Functions.Contains("," + FunceConfig.ListOfFuntions[countFunctions].FunctionId.ToString() + ","))
								{
									Functions = Functions + FunceConfig.ListOfFuntions[countFunctions].FunctionId + ",";
								}
							}
						}
					}
				}
				// Drops the leading comma and then the trailing one. With ids 3 and 7 checked:
				// ",3,7," becomes "3,7," and then "3,7". With none checked: "," becomes "", and
				// the empty check skips the second step.
				Functions = Functions.Remove(0,1);
				if((!Functions.Equals("")) && (Functions.LastIndexOf(',') == (Functions.Length-1)))
				{
					Functions = Functions.Remove(Functions.Length-1);
				}
				myGlobalConfig.WebServerFunctions = Functions;
				GlobalSettingsChanged = true;
			}

			//------------SAVE INSTALLER INFO//
			if(InstallerInfoChanged)
			{
				// The installer info is stored only in CurrentInf and does not set
				// GlobalSettingsChanged. It later reaches disk through saveMySettings and
				// ConfigSettings.txt.
				CurrentInf.Installer.Name			= txt_installer_Name.Text;
				CurrentInf.Installer.Address		= txt_installer_Address.Text;
				CurrentInf.Installer.Postal			= txt_installer_Postal.Text;
				CurrentInf.Installer.City			= txt_installer_City.Text;
				CurrentInf.Installer.Country		= txt_installer_Country.Text;
				CurrentInf.Installer.Phone			= txt_installer_Phone.Text;
				CurrentInf.Installer.eMail			= txt_installer_eMail.Text;
				CurrentInf.Installer.WebPage		= txt_installer_www.Text;
				CurrentInf.Installer.ContactPerson	= txt_installer_Contact.Text;
				CurrentInf.Installer.OrderInfo		= txt_installer_OrderInfo.Text;
			}

			//------PROGRAM SETTING SAVE------------//
			if(ProgramsettingChanged)
			{
				// The folder and language come from the NewInf_ fields, not from controls.
				CurrentInf.Folder_Project			= NewInf_ProjectFolder;
			
				CurrentInf.SelectedLanguage			= NewInf_CurrentLanguage;
				CurrentInf.ReloadLastOnStart		= chk_ReloadFileOnStart.Checked;
				CurrentInf.ShowWelcomeScreen		= chk_ShowWelcome.Checked;
				CurrentInf.ShowIcons				= chk_ViewGrapic.Checked;
				CurrentInf.ShowVistaRender			= chk_VistaRender.Checked;
				CurrentInf.UseReferences			= chk_UseReference.Checked;

                // When the language combo has a valid selection, it replaces the SelectedLanguage
                // set above and is applied at once through LanguageHolder.SetLanguage.
                int shorIndex						= combo_Language.SelectedIndex;
				if((this.ShortLang != null) && (shorIndex >= 0) && (shorIndex <= this.ShortLang.Length))
				{
					LanguageHolder.SetLanguage(this.ShortLang[shorIndex]);
					CurrentInf.SelectedLanguage		= ShortLang[shorIndex];
				}

				
			}

			if(UserLocationsChanged) 
			{
				System.Collections.Specialized.StringCollection RoomCollection;
				RoomCollection				= new System.Collections.Specialized.StringCollection();
				// Splitting on both '\r' and '\n' gives an empty entry between them for each CRLF.
				// Those entries are skipped, and the rest are trimmed of spaces only.
				string[] splits				= txt_Rooms.Text.Split(new char[] { '\r', '\n' });
				if(splits.Length > 0)
				{
					for(int k=0; k<splits.Length;k++)
					{
						if(splits[k] != "") RoomCollection.Add(splits[k].Trim(' '));
					}
					CurrentInf.USER_Rooms		= RoomCollection;
				}

				splits = txt_Locations.Text.Split(new char[] { '\r', '\n' });
				if(splits.Length > 0)
				{
					System.Collections.Specialized.StringCollection LocationsCollection;
					LocationsCollection			= new System.Collections.Specialized.StringCollection();
					for(int k=0; k<splits.Length;k++)
					{
						if(splits[k] != "") LocationsCollection.Add(splits[k].Trim(' '));
					}
					CurrentInf.USER_Locations	= LocationsCollection;
				}
				
			}
			
			// These steps run on every OK press, whether or not any flag was set.
			LokalNewProject				= false;
			CurrentInf.saveMySettings();
			setLanguageCaptions();

			// Close does not end the method, so the lines below still run whether or not the form
			// closes.
			if(!ToShowFrame) this.Close();
			HeadFrame.Visible			= true;
			CreateFonfigSettingFile();
			btnLoadOldSettings.Visible	= true;
		}
		/// <summary>
		/// Writes 24 key=value lines to ConfigSettings.txt in Program.StartUpPath. The path-only
		/// StreamWriter constructor replaces any existing file. The empty catch swallows every
		/// exception, so a failed write leaves no message.
		/// </summary>
		private void CreateFonfigSettingFile()
		{
			try
			{
				// Each key has a fixed slot, and that slot sets its line position in the file.
				String[] tempStripping = new String[24];
				tempStripping[0]	= "LoadLastSaveProject="				+ this.chk_ReloadFileOnStart.Checked;
				tempStripping[1]	= "ShowGraphicsModuleAndSignal="		+ this.chk_ViewGrapic.Checked;
				tempStripping[2]	= "ModuleReferences="					+ chk_UseReference.Checked;
				tempStripping[3]	= "WellComeScreen="						+ this.chk_ShowWelcome.Checked;
				tempStripping[4]	= "ApplyRender="						+ this.chk_VistaRender.Checked;
				// If no language is selected, SelectedItem is null and the line becomes
				// "Language=".
				tempStripping[5]	= "Language="							+ this.combo_Language.SelectedItem;
				tempStripping[6]	= "UName="								+ this.CurrentInf.Installer.Name;
				tempStripping[7]	= "UAddress="							+ this.CurrentInf.Installer.Address;
				tempStripping[8]	= "UPostal="							+ this.CurrentInf.Installer.Postal;
				tempStripping[9]	= "UCity="								+ this.CurrentInf.Installer.City;
				tempStripping[10]	= "UCountry="							+ this.CurrentInf.Installer.Country;
				tempStripping[11]	= "UPhone="								+ this.CurrentInf.Installer.Phone;
				tempStripping[12]	= "UEmail="								+ this.CurrentInf.Installer.eMail;
				tempStripping[13]	= "UWebPage="							+ this.CurrentInf.Installer.WebPage;
				tempStripping[14]	= "UContactPerson="						+ this.CurrentInf.Installer.ContactPerson;
				tempStripping[15]	= "UOrder="								+ this.CurrentInf.Installer.OrderInfo;
				tempStripping[16]	= "DefineRoom="							+ this.txt_Rooms.Text;
				tempStripping[17]	= "DefineLocation="						+ this.txt_Locations.Text;

				tempStripping[18]	= "Dhcp="								+ this.EnableDHCPcheckBox.Checked;
				// The four boxes are joined with dots as they are, without any checks, so empty
				// boxes give something like "...".
				tempStripping[19]	= "IP="									+ this.IPTextBox1.Text 
																			+ "." + this.IPTextBox2.Text
																			+ "." + this.IPTextBox3.Text
																			+ "." + this.IPTextBox4.Text;
				tempStripping[20]	= "Netmask="							+ this.NetMaskTextBox1.Text 
																			+ "." + this.NetMaskTextBox2.Text
																			+ "." + this.NetMaskTextBox3.Text
																			+ "." + this.NetMaskTextBox4.Text;
				tempStripping[21]	= "Gateway="							+ this.GatewayTextBox1.Text
																			+ "." + this.GatewayTextBox2.Text
																			+ "." + this.GatewayTextBox3.Text
																			+ "." + this.GatewayTextBox4.Text;
				tempStripping[22]  = "DNS="									+ this.DNSTextBox1.Text
																			+ "." + this.DNSTextBox2.Text 
																			+ "." + this.DNSTextBox3.Text 
																			+ "." + this.DNSTextBox4.Text;
				tempStripping[23]  = "Tags="								+ getAllPreferredTags();

				// Only these three values have CRLF replaced by "|" to keep each on one line; for
				// example, "Hall\r\nKitchen" becomes "Hall|Kitchen". Other fields are written
				// unchanged.
				tempStripping[15] = tempStripping[15].Replace("\r\n","|");
				tempStripping[16] = tempStripping[16].Replace("\r\n","|");
				tempStripping[17] = tempStripping[17].Replace("\r\n","|");

				StreamWriter CreateConfigSetting = new StreamWriter(ZendeZo.Program.StartUpPath + "\\" + "ConfigSettings.txt");

				for(int count=0; count<tempStripping.Length;count++)
				{
					CreateConfigSetting.WriteLine(tempStripping[count]);
				}
				// Flush and Close are reached only if every WriteLine succeeds.
				CreateConfigSetting.Flush();
				CreateConfigSetting.Close();
			}
			catch{}
		}

		/// <summary>
		/// Joins 28 tag settings from Properties.Settings.Default in a fixed order, with a comma
		/// between each and no trailing comma. Each value's position in the list identifies which
		/// setting it is.
		/// </summary>
		private string getAllPreferredTags()
		{
			string returner = "";
			returner = returner + Properties.Settings.Default.Switch + ",";
			returner = returner + Properties.Settings.Default.Pir + ",";
			returner = returner + Properties.Settings.Default.Remote + ",";
			returner = returner + Properties.Settings.Default.Ir + ",";
			returner = returner + Properties.Settings.Default.TempDisplay + ",";
			returner = returner + Properties.Settings.Default.TempSensor + ",";
			returner = returner + Properties.Settings.Default.Thermostat + ",";
			returner = returner + Properties.Settings.Default.HumSensor + ",";
			returner = returner + Properties.Settings.Default.LuxSensor + ",";
			returner = returner + Properties.Settings.Default.Keypad + ",";
			returner = returner + Properties.Settings.Default.SmokeDetector + ",";
			returner = returner + Properties.Settings.Default.SmokeSensor + ",";
			returner = returner + Properties.Settings.Default.WaterSensor + ",";
			returner = returner + Properties.Settings.Default.MegnetSensor + ",";
			returner = returner + Properties.Settings.Default.InductiveSensor + ",";
			returner = returner + Properties.Settings.Default.AlarmTransmitter + ",";
			returner = returner + Properties.Settings.Default.RelayModule + ",";
			returner = returner + Properties.Settings.Default.FingerModule + ",";
			returner = returner + Properties.Settings.Default.InputModule + ",";
			returner = returner + Properties.Settings.Default.IOModule + ",";
			returner = returner + Properties.Settings.Default.RollerblindModule + ",";
			returner = returner + Properties.Settings.Default.Dimmer + ",";
			returner = returner + Properties.Settings.Default.TriacModule + ",";
			returner = returner + Properties.Settings.Default.ConstLightDimmer + ",";
			returner = returner + Properties.Settings.Default.Dimmer110 + ",";
			returner = returner + Properties.Settings.Default.WirelessBase + ",";
			returner = returner + Properties.Settings.Default.WindSensor + ",";
			returner = returner + Properties.Settings.Default.Touchscreen;

			return returner;
        }
    }
}
