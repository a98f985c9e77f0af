/*
 * A WinForms button that holds a target URL and saves or restores its layout, font, colors, text
 * and URL as Key=Value lines ending in CRLF. GetConfigString writes the full set from a given
 * button. ParseConfig applies one already split key/value pair to this instance, so a loader calls
 * it once per line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class Touch_URLButton : Button
{
	#region private_members

	// Do not localize this strings
	private const string Eq						= "=";
	private const string CrLf					= "\r\n";
	/// <summary>
	/// Keys must match between GetConfigString and ParseConfig; a renamed key is skipped on load.
	/// </summary>
	private const string cs_ObjectType			= "ObjectType";
	private const string cs_Position			= "Position";
	private const string cs_Size				= "Size";
	private const string cs_ForeColor			= "ForeColor";
	private const string cs_BackColor			= "BackColor";
	private const string cs_Font				= "Font";
	private const string cs_Text				= "Text";
	private const string cs_TargetURL			= "TargetURL";
		
	private string		m_TargetUrl;
	public string TargetUrl
	{
		get { return m_TargetUrl; }
		set { m_TargetUrl = value; }
	}

	private Touch_DLL.Touch_Objects.Utilities.TouchUtils myFontIO = new Touch_DLL.Touch_Objects.Utilities.TouchUtils();
	#endregion

	#region construction

	public Touch_URLButton()
	{
		m_TargetUrl			=	"http://www.";

		this.Size			=	new System.Drawing.Size(75, 25);
		this.ForeColor		=	System.Drawing.Color.Black;
		this.BackColor		=	System.Drawing.Color.LightGray;
		this.Text			=	"Internet URL";
	}

	#endregion

	#region functionality

	/// <summary>
	/// Returns a new button with toCopy's settings; the instance it is called on plays no part.
	/// </summary>
	public Touch_URLButton MakeCopy(Touch_URLButton toCopy)
	{
		Touch_URLButton			copy = new Touch_URLButton();
		copy.Location			= toCopy.Location;
		copy.Size				= toCopy.Size;
		copy.Font				= toCopy.Font;
		copy.ForeColor			= toCopy.ForeColor;
		copy.BackColor			= toCopy.BackColor;
		copy.Text				= toCopy.Text;
		copy.TargetUrl			= toCopy.TargetUrl;
		return					copy;
	}
	
	#endregion

	#region wizard_setup

	public void SetConfig(String Text, String ToUrl, Font font, Color ForCol, Color BackCol)
	{
		this.ForeColor		= ForCol;
		this.BackColor		= BackCol;
		this.Text			= Text;
		this.Font			= font;
		
		this.TargetUrl	=	ToUrl;
	}	
	#endregion

	#region configfile_handling

	/// <summary>
	/// Colors are written with ToArgb as signed integers, e.g. black as -16777216, and read back
	/// with FromArgb.
	/// </summary>
	public String GetConfigString(Touch_URLButton tmp)
	{
		String	config = "";
		config						+= cs_ObjectType + Eq + tmp.GetType().ToString() + CrLf;

		config						+= cs_Position + Eq + tmp.Left.ToString() + "," + tmp.Top.ToString() + CrLf;
		config						+= cs_Size + Eq +  tmp.Width.ToString() + "," + tmp.Height.ToString() + CrLf;
		config						+= cs_Font + Eq + myFontIO.FontToString(tmp.Font) + CrLf;
		config						+= cs_ForeColor + Eq + tmp.ForeColor.ToArgb() + CrLf;
		config						+= cs_BackColor + Eq + tmp.BackColor.ToArgb() + CrLf;
		config						+= cs_Text + Eq +  tmp.Text + CrLf;
		config						+= cs_TargetURL + Eq +  tmp.TargetUrl.ToString() + CrLf;
		return config;
	}	

	/// <summary>
	/// ToParse is {key, value}, e.g. {"Position","10,20"}; shorter arrays and unknown keys change
	/// nothing, and this is returned either way.
	/// </summary>
	public Touch_URLButton ParseConfig(string[] ToParse)
	{	
		String[]	StringElements;
		if (ToParse.Length > 1)
		{
			switch (ToParse[0])
			{
				case cs_Position:
					StringElements = ToParse[1].Split(',');
					try
					{	this.Left		= Convert.ToInt32(StringElements[0]);
						this.Top		= Convert.ToInt32(StringElements[1]);
					}
					catch	
					{}
					break;

				case cs_Size:
					StringElements = ToParse[1].Split(',');
					try
					{	this.Width		= Convert.ToInt32(StringElements[0]);
						this.Height		= Convert.ToInt32(StringElements[1]);
					}
					catch	
					{}
					break;

				case cs_Font:
					this.Font = myFontIO.StringToFont(ToParse[1]);
					break;

				case cs_ForeColor:
					try
					{	this.ForeColor = Color.FromArgb(Convert.ToInt32(ToParse[1]));
					}
					catch	
					{	this.ForeColor = Color.Black;}
					break;

				case cs_BackColor:
					try
					{	
						// Text that does not parse gives black; the exact value 16777215 is then
						// swapped for Color.Transparent.
						this.BackColor = Color.FromArgb(Convert.ToInt32(ToParse[1]));

						if (ToParse[1] == "16777215")
						{	this.BackColor = Color.Transparent;}
					}
					catch	
					{	this.BackColor = Color.Black;}
					break;

				case cs_Text:
					this.Text = ToParse[1];
					break;

				case cs_TargetURL:
					TargetUrl = ToParse[1];
					break;
			}

			return this;
		}
		return this;
	}	
	#endregion
}
