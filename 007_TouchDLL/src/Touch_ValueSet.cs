/*
 * Touch_ValueSet is a Windows Forms Button that carries a caption, a target identified by three
 * integers, a setting type, and ranges for level and temperature settings. GetConfigString writes
 * these as Key=value lines joined by CRLF, and only includes the range lines that the setting type
 * uses. ParseConfig reads one key/value pair per call back into this instance. Caption text goes
 * through TextOnCaption, which also updates the visible Text. Fonts are converted with a
 * TouchUtils helper, and colours are stored as ToArgb integers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Touch_DLL.Touch_Objects;
using Touch_DLL.Touch_Objects.Utilities;

public class Touch_ValueSet : Button
{
#region Constants

	const string Eq = "=";
	const string CrLf = "\r\n";
    const string cs_ObjectType = "ObjectType";
	const string cs_Position = "Position";
	const string cs_Size = "Size";
	const string cs_Font = "Font";
	const string cs_ForeColor = "ForeColor";
	const string cs_BackColor = "BackColor";
	const string cs_Text = "Text";
	const string cs_AdjTarget = "AdjTarget";
	const string cs_SettingType = "SetType";
	const string cs_SignalData = "SignalData";
	const string cs_AdjustRange = "AdjustRange";
	const string cs_RtCaptions = "Captions";

#endregion
#region Persistent data
	/// <summary>
	/// The numeric values 0 to 6 follow this declaration order; GetConfigString writes the cast
	/// integer and ParseConfig maps it back.
	/// </summary>
	public enum SetTypes{ NotSet, AnaLinkLevel, TempControl, TimeDelay, Realtime, Calendar, CarHeating };
	SetTypes m_SettingType;
#endregion
#region Instance variables

	string m_TextOnCaption;
	int m_AnalinkRangeMin;
	int m_AnaLinkRangeMax;
	int m_AnaLinkScaleFactor;
	string m_EngUnit;
	int m_TempCtrl_Min;
	int m_TempCtrl_Max;
	int m_TargetFxId;
	int m_TargetPropertyNumber;
	int m_TargetPropertyIndex;
	string[] m_RealtimeCaptions;

#region Font and colour parsing etc.

	TouchUtils myFontIO = new TouchUtils();
#endregion

	/// <summary>
	/// ToParse[0] selects the key and ToParse[1] is the value; arrays shorter than two are ignored
	/// and this is always returned. Failures inside each try leave the fields that were already
	/// assigned as they are.
	/// </summary>
	public Touch_ValueSet ParseConfig(string[] ToParse)
    {
		Touch_ValueSet TmpOS = this;

		if(ToParse.Length > 1)
		{
			switch(ToParse[0])
			{
				#region Position/size/text parse
				case cs_Position:
					string[] Res1 = ToParse[1].Split(char.Parse(","));
					try
					{
						Left = System.Convert.ToInt32(Res1[0]);
						Top = System.Convert.ToInt32(Res1[1]);
						TmpOS = this;
					} 
					catch
					{
					}
					break;
				case cs_Size:
					string[] Res2 = ToParse[1].Split(char.Parse(","));				
					try
					{
						Width = System.Convert.ToInt32(Res2[0]);
						Height = System.Convert.ToInt32(Res2[1]);					
						TmpOS = this;
					} 
					catch
					{
					}
					break;
				#endregion
				#region Text and colours, font

				case cs_Font:
					Font = myFontIO.StringToFont(ToParse[1]);
					break;
				case cs_ForeColor:
					try
					{
						ForeColor = Color.FromArgb(System.Convert.ToInt32(ToParse[1]));
					}
					catch
					{
						ForeColor = Color.Black;
					}
					break;
				case cs_BackColor:
					try
					{
						BackColor = Color.FromArgb(System.Convert.ToInt32(ToParse[1]));
						if(ToParse[1]=="16777215")
						{
							BackColor = Color.Transparent;				
						}
					}	
					catch
					{
						// An unreadable background falls back to Black here, while the same
						// failure in Touch_Label falls back to Transparent.
						BackColor = Color.Black;
					}
					break;
				case cs_Text:
					// This goes through the property so the button's visible Text changes as well.
					TextOnCaption = ToParse[1];
					break;
				#endregion
				#region Adjustment Target
				case cs_AdjTarget:
					// Expects three comma-separated integers, for example "5,2,0" giving id 5,
					// number 2, index 0; with only two parts the first two are kept and the third
					// throws into the empty catch.
					string[] Res4 = ToParse[1].Split(char.Parse(","));
					try
					{
						TargetFxId = System.Convert.ToInt32(Res4[0]);
						TargetPropertyNumber = System.Convert.ToInt32(Res4[1]);
						TargetPropertyIndex = System.Convert.ToInt32(Res4[2]);
					} 
					catch{}
					break;
				#endregion
				#region Setting type
				case cs_SettingType:
					try
					{
						// Integers outside 0 to 6 match no branch and leave SettingType unchanged;
						// only non-numeric text resets it to NotSet.
						int Type = System.Convert.ToInt32(ToParse[1]);
						if(Type==0){SettingType = SetTypes.NotSet;}
						if(Type==1){SettingType = SetTypes.AnaLinkLevel;}
						if(Type==2){SettingType = SetTypes.TempControl;}
						if(Type==3){SettingType = SetTypes.TimeDelay;}
						if(Type==4){SettingType = SetTypes.Realtime;}
						if(Type==5){SettingType = SetTypes.Calendar;}
						if(Type==6){SettingType = SetTypes.CarHeating;}
					} 
					catch{SettingType = SetTypes.NotSet;}
					break;
				#endregion
				#region Signal data for AnaLevel adjust
				case cs_SignalData:
					// Expects min,max,scale,unit; only the fourth part becomes EngUnit, so a unit
					// containing a comma is cut off there, and a missing unit leaves the earlier
					// three values set.
					string[] Res5 = ToParse[1].Split(char.Parse(","));
					try
					{
						AnalinkRangeMin = System.Convert.ToInt32(Res5[0]);
						AnaLinkRangeMax = System.Convert.ToInt32(Res5[1]);
						AnaLinkScaleFactor = System.Convert.ToInt32(Res5[2]);
						EngUnit = Res5[3];
					} 
					catch{}
					break;
				#endregion
				#region Setting range for temperature control
				case cs_AdjustRange:
					string[] Res6 = ToParse[1].Split(char.Parse(","));
					try
					{
						TempCtrl_Min = System.Convert.ToInt32(Res6[0]);
						TempCtrl_Max = System.Convert.ToInt32(Res6[1]);
					} 
					catch{}
					break;
				#endregion
			}
		}
		// omit the Realtime caps config.
		return TmpOS;
	}

#endregion
#region Properties

	public SetTypes SettingType
	{
		get
		{
			return m_SettingType;
		}
		set
		{
			m_SettingType = value;
		}
	}

	public string TextOnCaption
	{
		get
		{
			return m_TextOnCaption;
		}
		set
		{
			m_TextOnCaption=value;
			// Keeps Text in step with the stored caption, which is the value that GetConfigString
			// saves.
			Text = m_TextOnCaption;
		}
	}
	public int TargetFxId
	{
		get
		{
			return m_TargetFxId;
		}
		set
		{
			m_TargetFxId = value;
		}
	}
	public int TargetPropertyNumber
	{
		get
		{
			return m_TargetPropertyNumber;
		}
		set
		{
			m_TargetPropertyNumber = value;
		}
	}
	public int TargetPropertyIndex
	{
		get
		{
			return m_TargetPropertyIndex;
		}
		set
		{
			m_TargetPropertyIndex = value;
		}
	}
	public int AnalinkRangeMin
	{	
		get
		{
			return m_AnalinkRangeMin;
		}
		set
		{
			m_AnalinkRangeMin = value;
		}
	}
	public int AnaLinkRangeMax
	{
		get
		{
			return m_AnaLinkRangeMax;
		}
		set
		{
			m_AnaLinkRangeMax = value;
		}
	}
	public int AnaLinkScaleFactor
	{	
		get
		{
			return m_AnaLinkScaleFactor;
		}
		set
		{
			m_AnaLinkScaleFactor = value;
		}
	}
	public string EngUnit
	{
		get
		{
			return m_EngUnit;
		}
		set
		{
			m_EngUnit = value;
		}
	}
	public int TempCtrl_Min
	{	
		get
		{
			return m_TempCtrl_Min;
		}
		set
		{
			m_TempCtrl_Min = value;
		}
	}
	public int TempCtrl_Max
	{
		get
		{
			return m_TempCtrl_Max;
		}
		set
		{
			m_TempCtrl_Max = value;
		}
	}
	public string[] RealtimeCaptions
	{	
		get
		{
			return m_RealtimeCaptions;
		}
		set
		{
			m_RealtimeCaptions = value;
		}
	}
#endregion
#region Constructor/copy constructor

	public Touch_ValueSet()
	{
        this.Size = new Size(75, 25);
        this.ForeColor = Color.Black;
        this.BackColor = Color.LightGray;
        this.Text = "Set Value";

		m_TextOnCaption = "";
		// -1 is the default target id until an AdjTarget line or a copy sets one.
		m_TargetFxId = -1;
		m_TargetPropertyNumber = 0;
		m_TargetPropertyIndex = 0;

		m_AnalinkRangeMin = 0;
		m_AnaLinkRangeMax = 100;
		m_AnaLinkScaleFactor = 0;
		m_EngUnit = "";

		// Ten empty slots; while slot 0 is null, GetConfigString writes no Captions line.
		m_RealtimeCaptions = new string[10];
	}
	public Touch_ValueSet MakeCopy(Touch_ValueSet toCopy)
	{
		Touch_ValueSet Copy = new Touch_ValueSet();

		Copy.Location = toCopy.Location;
		Copy.Size = toCopy.Size;
		Copy.Font = toCopy.Font;
		Copy.ForeColor = toCopy.ForeColor;
		Copy.BackColor = toCopy.BackColor;
		Copy.Text = toCopy.Text;

		Copy.TextOnCaption = toCopy.TextOnCaption;
		Copy.TargetFxId = toCopy.TargetFxId;
		Copy.TargetPropertyNumber = toCopy.TargetPropertyNumber;
		Copy.TargetPropertyIndex = toCopy.TargetPropertyIndex;

		Copy.AnalinkRangeMin = toCopy.AnalinkRangeMin;
		Copy.AnaLinkRangeMax = toCopy.AnaLinkRangeMax;
		Copy.AnaLinkScaleFactor = toCopy.AnaLinkScaleFactor;
		Copy.EngUnit = toCopy.EngUnit;
		Copy.TempCtrl_Min = toCopy.TempCtrl_Min;
		Copy.TempCtrl_Max = toCopy.TempCtrl_Max;
		// The array reference is assigned, so the copy and the source share one captions array and
		// edits through either are seen by both.
		Copy.RealtimeCaptions = toCopy.RealtimeCaptions;

		Copy.SettingType = toCopy.SettingType;

		return Copy;
	}
#endregion
#region SetConfig, GetConfigString

	/// <summary>
	/// The caption is stored through TextOnCaption, which also sets the visible Text.
	/// </summary>
	public void SetConfig(Font font, Color ForeCol, Color BackCol, string Caption, SetTypes SetType)
	{
		Font = font;
		ForeColor = ForeCol;
		BackColor = BackCol;
		TextOnCaption = Caption;
		SettingType = SetType;
    }
    #region GetConfigString

	public string GetConfigString(Touch_ValueSet tmp)
	{
		string Temp="";
		
		// The CarHeating suffix is added only when the runtime type name is exactly
		// Touch_ValueSet, so a derived type writes its plain type name.
		if(tmp.GetType().ToString().Equals("Touch_ValueSet") && tmp.SettingType == SetTypes.CarHeating)
		{
            Temp += cs_ObjectType + Eq + tmp.GetType().ToString() + "CarHeating" + CrLf;
		}
		else
		{
			Temp += cs_ObjectType + Eq + tmp.GetType().ToString() + CrLf;
		}

		Temp += cs_Position + Eq + tmp.Left + "," + tmp.Top + CrLf;
		Temp += cs_Size + Eq + tmp.Width + "," + tmp.Height + CrLf;
		Temp += cs_Font + Eq + myFontIO.FontToString(tmp.Font) + CrLf;
		Temp += cs_ForeColor + Eq + tmp.ForeColor.ToArgb() + CrLf;
		Temp += cs_BackColor + Eq + tmp.BackColor.ToArgb() + CrLf;
		// This writes TextOnCaption, not Text, so text set directly on Text is not saved.
		Temp += cs_Text + Eq + tmp.TextOnCaption + CrLf;
		Temp += cs_AdjTarget + Eq + tmp.TargetFxId + "," + tmp.TargetPropertyNumber + "," + tmp.TargetPropertyIndex + CrLf;
		Temp += cs_SettingType + Eq + (int)tmp.SettingType + CrLf;
		// AnaLinkLevel writes only the SignalData line, TempControl and CarHeating also write
		// AdjustRange, and the other types write neither.
		switch(tmp.SettingType)
		{
			case SetTypes.AnaLinkLevel:
				Temp += cs_SignalData + Eq + tmp.AnalinkRangeMin + "," + tmp.AnaLinkRangeMax + "," + tmp.AnaLinkScaleFactor + "," + tmp.EngUnit + CrLf;
				break;
            case SetTypes.CarHeating:
                Temp += cs_SignalData + Eq + tmp.AnalinkRangeMin + "," + tmp.AnaLinkRangeMax + "," + tmp.AnaLinkScaleFactor + "," + tmp.EngUnit + CrLf;
                Temp += cs_AdjustRange + Eq + tmp.TempCtrl_Min + "," + tmp.TempCtrl_Max + CrLf;
                break;
			case SetTypes.TempControl:
				Temp += cs_SignalData + Eq + tmp.AnalinkRangeMin + "," + tmp.AnaLinkRangeMax + "," + tmp.AnaLinkScaleFactor + "," + tmp.EngUnit + CrLf;
				Temp += cs_AdjustRange + Eq + tmp.TempCtrl_Min + "," + tmp.TempCtrl_Max + CrLf;
				break;
		}
		// All slots are written, joined by commas, whenever slot 0 is set: ten slots give nine
		// commas, and null slots come out as empty entries. ParseConfig has no case for this key.
		if(tmp.RealtimeCaptions[0] != null)
		{
			Temp+=cs_RtCaptions + Eq;
			for(int i=0; i < (tmp.RealtimeCaptions.Length-1); i++)
			{
				Temp += tmp.RealtimeCaptions[i] + ",";
			}
			Temp += tmp.RealtimeCaptions[tmp.RealtimeCaptions.Length - 1] + CrLf;
		}

		return Temp;
	}
#endregion
#endregion
}
