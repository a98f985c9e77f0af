/*
 * A WinForms button that carries a target signal name, an optional function type and an integer
 * status, and saves or restores itself as Key=Value text lines ending in CRLF. GetConfigString
 * writes all lines from a given button. ParseConfig takes one line already split into key and
 * value and sets the matching property on this instance, so a loader calls it once per line. Font
 * text is produced and read back through the same TouchUtils helper.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


public class Touch_SignalButton : Button
{
	#region private_members

	// Do not localize this strings
	private const string Eq						= "=";
	private const string CrLf					= "\r\n";
	/// <summary>
	/// Keys written by GetConfigString and matched by ParseConfig; a renamed key makes saved lines
	/// with the old name be skipped on load.
	/// </summary>
	private const string cs_ObjectType			= "ObjectType";
	private const string cs_Position			= "Position";
	private const string cs_Size				= "Size";
	private const string cs_ForeColor			= "ForeColor";
	private const string cs_BackColor			= "BackColor";
	private const string cs_Font				= "Font";
	private const string cs_Text				= "Text";
	private const string cs_TargetSignal		= "TargetSignal";
	private const string cs_FxType				= "Fx_Type";
	private const string cs_StatusType			= "StatusType";
		
	private string		m_TargetSignal;
	private string m_functionType;
	private int			m_TargetSignalValue;

	public string TargetSignal
	{
		get { return m_TargetSignal; }
		set { m_TargetSignal = value; }
	}

	public string FunctionType
	{
		get { return m_functionType; }
		set { m_functionType = value; }
	}

	public int TargetSignalValue
	{
		get { return m_TargetSignalValue; }
		set { m_TargetSignalValue = value; }
	}

	private Touch_DLL.Touch_Objects.Utilities.TouchUtils myFontIO = new Touch_DLL.Touch_Objects.Utilities.TouchUtils();
	#endregion

	#region construction

	public Touch_SignalButton()
	{
		// Empty strings rather than null, so GetConfigString can call FunctionType.Equals on a
		// freshly built button.
		m_TargetSignal			=	"";
		this.Size				=	new System.Drawing.Size(75, 25);
		this.ForeColor			=	System.Drawing.Color.Black;
		this.BackColor			=	System.Drawing.Color.LightGray;
		this.Text				=	"Send Signal";
		m_functionType			= "";
	}

	#endregion

	#region functionality

	/// <summary>
	/// Builds a new button from toCopy; the instance it is called on plays no part, and
	/// TargetSignalValue is not copied, so the copy keeps 0.
	/// </summary>
	public Touch_SignalButton MakeCopy(Touch_SignalButton toCopy)
	{
		Touch_SignalButton		copy = new Touch_SignalButton();
		copy.Location			= toCopy.Location;
		copy.Size				= toCopy.Size;
		copy.Font				= toCopy.Font;
		copy.ForeColor			= toCopy.ForeColor;
		copy.BackColor			= toCopy.BackColor;
		copy.Text				= toCopy.Text;
		copy.TargetSignal		= toCopy.TargetSignal;
		copy.FunctionType		= toCopy.FunctionType;
		return					copy;
	}

	#endregion

	#region wizard_setup

	public void SetConfig(String Text, String TrigSignal, Font font, Color ForCol, Color BackCol, string FunctionType)
	{
		this.ForeColor		= ForCol;
		this.BackColor		= BackCol;
		this.Text			= Text;
		this.Font			= font;

		this.TargetSignal	=	TrigSignal;
		this.FunctionType = FunctionType;
	}	
	/// <summary>
	/// Same as the overload above but leaves FunctionType unchanged.
	/// </summary>
	public void SetConfig(String Text, String TrigSignal, Font font, Color ForCol, Color BackCol)
	{
		this.ForeColor		= ForCol;
		this.BackColor		= BackCol;
		this.Text			= Text;
		this.Font			= font;

		this.TargetSignal	=	TrigSignal;
	}	
	#endregion

	#region configfile_handling

	/// <summary>
	/// Serialises tmp, not this. For an Fx_CarHeating button, TargetSignalValue 0 appends ON to the
	/// type name on the first line and any other value appends OFF; other buttons get the plain
	/// type name.
	/// </summary>
	public String GetConfigString(Touch_SignalButton tmp)
	{
		String	config = "";
		if (tmp.FunctionType.Equals("Fx_CarHeating"))
		{
			if (tmp.TargetSignalValue == 0)
		{
				config						+= cs_ObjectType + Eq + tmp.GetType().ToString() + "ON" + CrLf;}
		else
			{
				config						+= cs_ObjectType + Eq + tmp.GetType().ToString() + "OFF" + CrLf;
			}
		}
		else
				{config						+= cs_ObjectType + Eq + tmp.GetType().ToString() + CrLf;}

		// Example: Left 10, Top 20 gives Position=10,20. Colors are signed ARGB integers, so black
		// is written as -16777216.
		config						+= cs_Position + Eq + tmp.Left.ToString() + "," + tmp.Top.ToString() + CrLf;
		config						+= cs_Size + Eq +  tmp.Width.ToString() + "," + tmp.Height.ToString() + CrLf;
		config						+= cs_Font + Eq + myFontIO.FontToString(tmp.Font) + CrLf;
		config						+= cs_ForeColor + Eq + tmp.ForeColor.ToArgb() + CrLf;
		config						+= cs_BackColor + Eq + tmp.BackColor.ToArgb() + CrLf;
		config						+= cs_Text + Eq +  tmp.Text + CrLf;
		config						+= cs_TargetSignal + Eq +  tmp.TargetSignal + CrLf;
		// Only heating buttons get Fx_Type and StatusType lines, which ParseConfig reads back into
		// FunctionType and TargetSignalValue.
		if (tmp.FunctionType.Equals("Fx_CarHeating"))
		{
			config						+= cs_FxType + Eq + tmp.FunctionType + CrLf;
			config						+= cs_StatusType + Eq + tmp.TargetSignalValue + CrLf;
		}
		return config;
	}	

	/// <summary>
	/// Expects ToParse[0] as key and ToParse[1] as value, e.g. {"Size","75,25"}; shorter arrays and
	/// unknown keys change nothing, and this is returned either way.
	/// </summary>
	public Touch_SignalButton ParseConfig(string[] ToParse)
	{	
		String[]	StringElements;
		if (ToParse.Length > 1)
		{
			switch (ToParse[0])
			{
				case cs_Position:
					StringElements = ToParse[1].Split(',');
					// Bad numbers are swallowed; if only the second part fails, Left is already
					// set.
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
					{	this.BackColor = Color.FromArgb(Convert.ToInt32(ToParse[1]));
						// The exact text 16777215 is swapped for Color.Transparent after FromArgb;
						// text that does not parse falls back to black.
						if (ToParse[1] == "16777215")
						{	this.BackColor = Color.Transparent;}
					}
					catch	
					{	this.BackColor = Color.Black;}
					break;

				case cs_Text:
					this.Text = ToParse[1];
					break;

				case cs_TargetSignal:
					TargetSignal = ToParse[1];
					break;
				case cs_FxType:
					FunctionType = ToParse[1];
					break;

				case cs_StatusType:
					// This conversion has no try block, so non-numeric text throws to the caller.
					TargetSignalValue = Convert.ToInt32(ToParse[1]);
					break;
			
			}

			return this;
		}
		return this;
	}	
#endregion
}
