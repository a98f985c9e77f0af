/*
 * Touch_Label is a Windows Forms Label that can write its position, size, font, colours and text
 * as Key=value lines joined by CRLF, and restore them one pair at a time. GetConfigString builds
 * the block from any Touch_Label passed to it. ParseConfig applies a single split key/value pair
 * to this instance. A shared TouchUtils instance turns fonts to and from text, and colours are
 * stored as ToArgb integers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Touch_DLL.Touch_Objects;
using Touch_DLL.Touch_Objects.Utilities;

public class Touch_Label : Label
{
	const string Eq = "=";
	const string CrLf = "\r\n";
    const string cs_ObjectType = "ObjectType";
	const string cs_Position = "Position";
	const string cs_Size = "Size";
	const string cs_ForeColor = "ForeColor";
	const string cs_BackColor = "BackColor";
	const string cs_Font = "Font";
	const string cs_Text = "Text";

	TouchUtils myFontIO = new TouchUtils();

	public Touch_Label()
	{
        this.Size = new Size(75, 25);
        this.ForeColor = Color.Black;
        this.BackColor = Color.White;
        this.Text = "Text Label";
        TextAlign = ContentAlignment.TopLeft;
        // With AutoSize off, the 75x25 size and any size read back by ParseConfig stay as set
        // instead of following the text.
        this.AutoSize = false;
    }
	/// <summary>
	/// Copies from the argument, not from this, so any instance can act as the factory; the Font
	/// object is assigned, not cloned.
	/// </summary>
	public Touch_Label MakeCopy(Touch_Label toCopy)
	{
		Touch_Label Copy = new Touch_Label();
		Copy.Location = toCopy.Location;
		Copy.Size = toCopy.Size;
		Copy.ForeColor = toCopy.ForeColor;
		Copy.BackColor = toCopy.BackColor;
		Copy.Text = toCopy.Text;
		Copy.Font = toCopy.Font;
		return Copy;
	}
	public void SetConfig(string Text, Font Font, Color ForeColor, Color BackColor)
	{
		this.Text = Text;
		this.Font = Font;
		this.ForeColor = ForeColor;
		this.BackColor = BackColor;
	}
	public string GetConfigString(Touch_Label tmp, bool UseBackCol, string Col)
	{
		string Temp="";
		Temp += cs_ObjectType + Eq + tmp.GetType().ToString() + CrLf;

		Temp += cs_Position + Eq + tmp.Left + "," + tmp.Top + CrLf;
		Temp += cs_Size + Eq + tmp.Width + "," + tmp.Height + CrLf;

		Temp += cs_Font + Eq + myFontIO.FontToString(tmp.Font) + CrLf;

		Temp += cs_ForeColor + Eq + tmp.ForeColor.ToArgb() + CrLf;
		// A transparent background is saved as the caller's Col string instead of its ARGB value,
		// so ParseConfig can map that colour back to Transparent when it is passed in as bgCol.
		if(UseBackCol && tmp.BackColor.Equals(Color.Transparent))
		{
			Temp += cs_BackColor + Eq + Col + CrLf;
		}
		else
		{
			Temp += cs_BackColor + Eq + tmp.BackColor.ToArgb() + CrLf;
		}

		Temp += cs_Text + Eq + tmp.Text + CrLf;
		return Temp;
	}

	/// <summary>
	/// ToParse[0] is the key and ToParse[1] the value; arrays shorter than two are ignored, and
	/// this is returned in every case.
	/// </summary>
	public Touch_Label ParseConfig(string[] ToParse, Color bgCol)
	{
		Touch_Label TmpOS = this;

		if(ToParse.Length > 1)
		{
			switch(ToParse[0])
			{
				#region Position/size/text parse
				case cs_Position:
					string[] Res1 = ToParse[1].Split(char.Parse(","));
					// For "10,20", Left becomes 10 and Top 20; for "10", Left is set before the
					// missing second part throws and the empty catch swallows it.
					try
					{
						this.Left = System.Convert.ToInt32(Res1[0]);
						this.Top = System.Convert.ToInt32(Res1[1]);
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
						this.Width = System.Convert.ToInt32(Res2[0]);
						this.Height = System.Convert.ToInt32(Res2[1]);					
						TmpOS = this;
					} 
					catch
					{
					}
					break;
				#endregion
				#region Colours and font
				case cs_Font:
					this.Font = myFontIO.StringToFont(ToParse[1]);
					break;
				case cs_ForeColor:
					try
					{
						this.ForeColor = Color.FromArgb(System.Convert.ToInt32(ToParse[1]));
					}
					catch
					{
						this.ForeColor = Color.Black;
					}
					break;
				case cs_BackColor:
					try
					{
						this.BackColor = Color.FromArgb(System.Convert.ToInt32(ToParse[1]));
						// Only the exact string "16777215" or a colour equal to bgCol is turned
						// back into Transparent.
						if(ToParse[1]=="16777215" || this.BackColor == bgCol)
						{
							this.BackColor = Color.Transparent;					
						}
					}	
					catch
					{
						this.BackColor = Color.Transparent;
					}
					break;
				case cs_Text:
					this.Text = ToParse[1];
					break;
				#endregion
			}
		}
		return TmpOS;
	}
}
